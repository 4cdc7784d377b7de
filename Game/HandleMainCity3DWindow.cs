/*
 * Drives the 3D main-city scene. Init subscribes handlers to the event system and builds the
 * player model with its optional mount, wing and magic-weapon model, then the pet and its name
 * label, building highlighting and store visibility. It also maps each building's label point to a
 * 2D name for the UI layer. Taps on 3D buildings and clicks relayed from 2D labels both end in
 * HandleWidgetClick, which picks a feature by GameObject name after click and guide checks. A day
 * or night lightmap is chosen every 60 seconds, but it is only applied on the first entry or while
 * a full-coverage window is showing. Update keeps the pet name label and the player title
 * following their models.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
public class HandleMainCity3DWindow : WindowRoot
{
    /// <summary>
    /// The "Player" transform returned by InitPlayer. InitPlayerAndMount uses it as the rider when
    /// spawning the UI mount.
    /// </summary>
    private Transform m_playerTrans;
    /// <summary>
    /// The current magic-weapon instance under playerBtn. Each rebuild destroys it first, so only
    /// one exists at a time.
    /// </summary>
    private GameObject m_fabaoGO;
    private EquipData m_weapon;
    /// <summary>
    /// The Player transform that the title position follows. ResetPlayHalfHeight sets it, and
    /// Update skips title placement while it is null.
    /// </summary>
    private Transform m_titleRootNode;
    /// <summary>
    /// World-space height from the Player pivot to the top of its CharacterController, computed in
    /// ResetPlayHalfHeight.
    /// </summary>
    private float m_playHalfHeight;
    /// <summary>
    /// The pet label transform, which is reparented under the Lua main window. Update reads it
    /// together with m_pet every frame.
    /// </summary>
    public static Transform m_petName = null;
    private static Transform m_pet = null;

    /// <summary>
    /// Index-aligned with m_2DTransName: entry i of one array pairs with entry i of the other in
    /// InitUIDic. Both hold 17 entries, so a building must be added to both at the same index, or
    /// every later pairing shifts.
    /// </summary>
    private string[] m_3DTransName = new string[] 
	{
		"pataRoot",
		"storeLv1Root",
		"juxianzhuanRoot",
		"fubenRoot",
		"pvpRoot",
		"jiuguanRoot",
		"rankRoot",
		"nanbeiRoot",
		"guoguanRoot",
		"storeLv2Root",
		"gonghuiRoot",
		"worldBossRoot",
		"weaponStrongRoot",
		"gonghui_paihangbangRoot",
		"tongtiantaRoot",
		"kuafuzhanRoot",
		"mijingxunbaoRoot"
	};
    private string[] m_2DTransName = new string[] 
	{
		"pata",
		"shop",
		"juxianzhuan",
		"fuben",
		"pvp",
		"jiuguan",
		"rank",
		"nanbei",
		"guoguan",
		"shop1",
		"gonghui",
		"worldBoss",
		"snatch",
		"gonghuizhanji",
		"tongtianta",
		"kuafuzhan",
		"mijingxunbao"
	};
    /// <summary>
    /// Maps each building's "labelPoint" transform to its 2D name. The whole dictionary is
    /// published to UITempDataPool.
    /// </summary>
    private Dictionary<Transform, string> m_uiDic = new Dictionary<Transform, string>();
    /// <summary>
    /// Maps a 2D name to the GameObject carrying that building's UIButtonMessage, so a press or
    /// click on a 2D label can act on the 3D button.
    /// </summary>
    private Dictionary<string, GameObject> m_2dCityToTransDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// True until the first ChangeCurrentLighMapByTime call. It lets the first lightmap apply even
    /// when no full-coverage window is showing.
    /// </summary>
    private bool isFirstInScene = true;
    /// <summary>
    /// Starts as an empty CMountInfo, so the m_selfGB checks in InitPlayerAndMount work before any
    /// mount has been spawned.
    /// </summary>
    private MountSys.CMountInfo m_mountInfo = new MountSys.CMountInfo();
    /// <summary>
    /// CreateWindow must run before anything calls GetTrans. The handlers are registered next, then
    /// the models are built, and InitUIDic runs last so it sees the store roots as InitStore left
    /// them.
    /// </summary>
    public void Init()
    {
        TortaDorTools.LogCampTime("MainCity3D");
        CreateWindow();
        m_currentWindowEnum = TortaDorWindowEnum.mainCity3D_ui_window;
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_OpenNewFunction, delegate(EEventType eventID, object p1, object p2)
        {
            HandleOpenNewSkill((OpenNewFunction)p1);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.WeaponChange, delegate(EEventType eventID, object p1, object p2)
        {
            InitPlayerAndMount();
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.MountSelectChangeInMainCity, delegate(EEventType eventID, object p1, object p2)
        {
            InitPlayerAndMount();
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ClothesChangeRefresh, delegate(EEventType eventId, object p1, object p2)
        {
            // Clothes part 2 only re-adds the CFuWenSys drag-buff effect on playerBtn at its
            // current x scale. Any other part rebuilds the whole player and mount.
            int part = (int)p1;
            if (part == 2)
            {
                Transform playerBtn = this.GetTrans("playerBtn");
                if (playerBtn != null)
                {
                    CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(playerBtn, playerBtn.localScale.x);
                }

            }
            else
            {
                InitPlayerAndMount();
            }
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ClickMaincity2DLabel, delegate(EEventType eventId, object p1, object p2)
        {
            HandleMaincity2DClick((Transform)p1);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_PressMaincity2DLabel, delegate(EEventType eventId, object p1, object p2)
        {
            HandleMaincity2DPress((string)p1, (bool)p2);
        });

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChangeMainCityShenshouModel, delegate(EEventType eventId, object p1, object p2)
        {
            InitShenshou(true);
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PetChange, delegate(EEventType eventID, object p1, object p2)
        {
            // A pet change is ignored unless the game is in the main-city state and the Pet
            // function switch is on.
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState && FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
            {
                InitPet();
            }
        });
		EventSys.Instance.AddHander(EEventType.UpdateMain2UI, delegate(EEventType eventID, object p1, object p2)
		{
			UpdateUIPos();
		});
		EventSys.Instance.AddHander(EEventType.FaBaoSys_ChangeFaBao, delegate(EEventType eventID, object p1, object p2)
		{
			InitFaBao();
		});

        // Read before InitPlayerAndMount, because InitPlayer checks m_hideSelfWing to decide
        // whether to show or hide the wing.
        m_hideSelfWing = CClothesSys.Instance.m_wingHide;
        // When Constants.IsSmallTw is set, the player, pet, highlighting and store setup are
        // skipped. The label dictionaries are still built below.
        if(!Constants.IsSmallTw)
        {
			InitPlayerAndMount();
			if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
			{
				InitPet();
			}
			InitHighLighting();
			InitStore();
        }


        //新手引导
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.UIWindow) == true)
        {
            // The trigger arguments are "1" and the window enum's name.
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.UIWindow, new string[]
            { 
                "1", 
                m_currentWindowEnum.ToString()
            });
        }
        
        InitUIDic();

        m_open = true;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.OpenedMainCity3DWindow, null);
        TortaDorTools.LogCampTime("MainCity3D");

        // These resets clear the applied-map flags, so the next allowed ChangeCurrentLighMapByTime
        // call reloads a texture. With isInFullCoverageWindow false and isFirstInScene already
        // cleared, that reload waits for a full-coverage window event.
        isInFullCoverageWindow = false;
        lightMapType = LightMapType.None;
        isChangeDayMap = false;
        isChangeNightMap = false;
        isChangeDate = false;

        EventSys.Instance.AddHander(EEventType.UI_Msg_InFullCoverageWindow, delegate(EEventType eventId, object p1, object p2)
        {
            isInFullCoverageWindow = true;
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_InMainCityWindow, delegate(EEventType eventId, object p1, object p2)
        {
            isInFullCoverageWindow = false;
        });
        // Only the first Init picks the lightmap at once; later Inits rely on the repeating invoke
        // below.
        if (isFirstInScene)
        {
            SetCurrentDateState();
        }

        EventSys.Instance.AddHander(EEventType.RideSys_HideSelfHorse, HideSelfHorse);

        EventSys.Instance.AddHander(EEventType.MagicWeapon_Hide_Event, HideMagicWeapon);

        InitMainCityType();
        // CancelInvoke stops an earlier repeat from stacking when Init runs again. The check then
        // fires after 1 second and every 60 seconds after that.
        CancelInvoke("SetCurrentDateState");
        InvokeRepeating("SetCurrentDateState", 1, 60);
    }

    private void InitUIDic()
    {
        // Both maps are cleared first, so a rerun rebuilds them. A root without a "labelPoint"
        // child gets no entry in either map.
        m_uiDic.Clear();
        m_2dCityToTransDic.Clear();

        for(int i = 0; i < m_3DTransName.Length; ++i)
        {
            Transform transTarget = GetTrans(GetTrans(m_3DTransName[i]), "labelPoint");

            if(transTarget != null)
            {
                // In pre-publish every label except the fuben one is hidden, and the tower label
                // is hidden while the Tower switch is off. Hidden labels are still added to
                // m_uiDic.
                if(LocalSys.Instance.CheckIsPrePublish() && m_3DTransName[i] != "fubenRoot")
                {
                    SetActive(transTarget, false);
                }

                if(m_3DTransName[i] == "tongtiantaRoot" && !FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Tower))
                {
                    SetActive(transTarget, false);
                }

                // Dictionary.Add throws on a duplicate key. Each labelPoint and each 2D name must
                // therefore be unique across the two arrays.
                m_uiDic.Add(transTarget, m_2DTransName[i]);

                Transform child = GetTrans(m_3DTransName[i]);

                // GetComponentInChildren also checks the root itself and returns the first match
                // found.
                UIButtonMessage msg = child.GetComponentInChildren<UIButtonMessage>();

                if(msg != null)
                {
                    m_2dCityToTransDic.Add(m_2DTransName[i], msg.gameObject);
                }
            }
        }

        UITempDataPool.InsetData(EnumUITempData.ETD_MainCityUI, m_uiDic);

        // Raised immediately, so listeners see the new label map at once.
        EventSys.Instance.AddEventNow(EEventType.UpdateMain2UI);
    }
    void InitShenshou(bool is_change = false)
    {
        Transform buildingRoot = GetTrans("shenshouRoot");

        // The shenshouRoot building is always hidden here, whatever the argument.
        SetActive(buildingRoot, false);
    }
    private void InitHighLighting()
    {
        InitShenshou(false);

        for(int i = 0; i < m_3DTransName.Length; ++i)
        {
            // The same pre-publish and Tower rules as InitUIDic, applied to clickability. Blocked
            // buildings get no highlight controller and no press handler.
            if(LocalSys.Instance.CheckIsPrePublish() && m_3DTransName[i] != "fubenRoot")
            {
                SetClickable(GetTrans(m_3DTransName[i]), false);
            }
            else if(m_3DTransName[i] == "tongtiantaRoot" && !FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Tower))
            {
                SetClickable(GetTrans(m_3DTransName[i]), false);
            }
            else
            {
                GetTrans(m_3DTransName[i]).gameObject.AddComponent<TortadorHighLightingCtrl>();
                List<Collider> listColl = new List<Collider>();

                Collider temp = GetTrans(m_3DTransName[i]).GetComponent<Collider>();

                if(temp != null)
                {
                    listColl.Add(temp);
                }

                // GetComponentsInChildren includes the root's own collider, so it can appear twice
                // in listColl. Assigning onPress with = means the repeat just sets the same
                // handler again.
                Collider[] tempArray = GetTrans(m_3DTransName[i]).GetComponentsInChildren<Collider>();

                for(int j = 0; tempArray != null && j < tempArray.Length; ++j)
                {
                    listColl.Add(tempArray[j]);
                }

                for(int j = 0; j < listColl.Count; ++j)
                {
                    UIEventListener script = UIEventListener.Get(listColl[j].gameObject);
                    script.onPress = delegate(GameObject gb, bool press)
                    {
                        HandleBuildPress(gb, press);
                    };
                }
            }
        }
    }

    private void HandleBuildPress(GameObject gb, bool press)
    {
        // A press on a child collider finds no controller on itself, so the search moves to the
        // parent chain and reaches the controller on the building root.
        TortadorHighLightingCtrl script = gb.GetComponent<TortadorHighLightingCtrl>();

        if(script == null)
        {
            script = gb.GetComponentInParent<TortadorHighLightingCtrl>();
        }

        if(press)
        {
            script.OpenHighLighting();
        }
        else
        {
            script.CloseHighLighting();
        }
    }

    private void HandleMaincity2DPress(string name, bool press)
    {
        // Names that have no 3D button are ignored.
        if(m_2dCityToTransDic.ContainsKey(name))
        {
            HandleBuildPress(m_2dCityToTransDic[name], press);
        }
    }

    private void HandleMaincity2DClick(Transform trans)
    {
        Debug.Log("HandleMaincity2DClick " + trans.name);

        // A known 2D name is routed to its 3D button, giving the same dispatch as tapping the
        // building. Any other label dispatches its own GameObject.
        if(m_2dCityToTransDic.ContainsKey(trans.name))
        {
            HandleWidgetClick(m_2dCityToTransDic[trans.name]);
        }
        else
        {
            HandleWidgetClick(trans.gameObject);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
       

        // "flower" is handled before CheckBtnCanClick and the guide gate, so it opens the friend
        // window even when those checks would refuse the click.
        if (gb.name == "flower")
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true, 0);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ReachFlowerWindow);
            return;
        }

        if (!CheckBtnCanClick(gb, false)) 
        {
            return;
        }

        // The base handler runs before the guide check. A click blocked by the new-player guide
        // still reaches the base class but opens no feature.
        base.HandleWidgetClick(gb);
        //新手引导
        if (NewPlayerGuideSys.Instance.CheckCanClickMainCityBuilding(gb.name) == false)
        {
            return;
        }

        String name = gb.name;

        // The store buttons share one case. For example "storeLv2Btn" becomes "storeLv" for the
        // switch, while HandleClickStore still receives gb with its full name.
        if(name.Contains("storeLv"))
        {
            name = "storeLv";
        }

        switch(name)
        {
            case "nanbeiBtn":
                HandleNanBei();
                 DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_nanzhengbeizhan);
                break;
            case "rankBtn":
                RankSys.Instance.OpenRankWindow(RankEnum.TYPE_LEVEL);
                break;
            case "jiuguanBtn":
                HandleLotteryBtn();
                break;
            case "pvpBtn": 
                HandlePvpBtn(); 
                break;
            case "fubenBtn": 
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, -1);
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_Fuben);
                break;
            case "storeLv":                
                HandleClickStore(gb);
                break;
            case "pataBtn": 
                HandleJiuMei(); DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_jiumei);
                break;
            case "guoguanBtn": 
                HandleGuoGuan(); 
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_guoguanzhanjiang);
                break;
            case "weaponStrongBtn": 
                HandleSnatch(); 
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_qiangduo);
                break;
            case "juxianzhuanBtn": 
                HandleJuxianzhuan();
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);
                break;
            case "playerBtn":  
                HandlePlayerClick();
                break;
            case "gonghuiBtn": 
                HandleGongHuiBtn();
                break;
            case "shenshouBtn": 
                HandleShenShouBtn();
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_shenshou);
                break;
            case "worldBossBtn":
                HandleWordBossBtn();
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_WorldBoss);
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);
                break;
            case "flower":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true, 0);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_ReachFlowerWindow);
                return;
            case "gonghui_paihangbangBtn":
                // The last-week guild war window opens only when the request returns code 0.
                CGuildWarSys.Instance.UINetDataReqLastWeek(delegate(int code)
                {
                    if (code == 0)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guildwar_lastweek_ui_window, true, 0);
                    }
                });
                break;
            case "tongtiantaBtn":
                HandleTowerBtn();
                break;
            case "kuafuzhanBtn":
                HandleKuafuzhanBtn();
                break;
            case "mijingxunbaoBtn":
                HandlePveTeamBtn();
                break;
            default:
                break;
        }
        
        // Sent after every case that reaches the end of the switch, including the default case.
        // The flower paths return before it.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayHasFlower99FX, false);
    }

    private void HandleOpenNewSkill(OpenNewFunction newFunction)
    {
        switch (newFunction)
        {
            // Only the Lv2 store is marked dirty before its root is shown.
            case OpenNewFunction.OpenStoreLv2:
                StoreSys.Instance.SetDirty(StoreSys.EnumStoreType.EST_Lv2);
                SetActive(GetTrans("storeLv2Root"), true);
                break;
            case OpenNewFunction.OpenStoreLv3:
                SetActive(GetTrans("storeLv3Root"), true);
                break;
            case OpenNewFunction.OpenStoreLv4:
                SetActive(GetTrans("storeLv4Root"), true);
                break;
        }

        // Sent for any value, including ones no case handles, so the 2D labels refresh after every
        // new-function event.
        EventSys.Instance.AddEventNow(EEventType.UpdateMain2UI);
    }

    private void HandleLotteryBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.JubaogeSystem))
        {
            // When the lottery data needs loading, the window opens only after CMD_DRAW_INFO
            // returns errno 0. On an error nothing opens.
            if (LotterySys.Instance.CheckNeedInitData())
            {                
                GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CMD_DRAW_INFO, null, delegate(SCPackage msg)
                {                    
                    if (msg.head.errno == 0)
                    {
                        LotterySys.Instance.InitData(msg.body.drawInfo);
                        LotterySys.Instance.InitSoulBoxData(msg.body.casketInfo);

                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, true, 0);
                    }
                });
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_ui_window, true, 0);
            }            
        }        
    }

    private void InitStore()
    {
        // Closing a random Lv2 store re-checks the VIP rule for the Lv2 root. Closing any other
        // store type only refreshes the labels.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CloseRandomStore, delegate(EEventType eventID, object p1, object p2)
        {
            int storeID = (int)p1;
            StoreSys.EnumStoreType storeType = StoreSys.Instance.GetStoreTypeByID(storeID);
            switch (storeType)
            {
                case StoreSys.EnumStoreType.EST_Lv2:
                    SetActive(GetTrans("storeLv2Root"), VipSys.Instance.CheckOpenLv2Store(-1));
                    break;
                default:
                    break;
            }
            EventSys.Instance.AddEventNow(EEventType.UpdateMain2UI);
        });
        // The VIP check sets the starting visibility, and the loop below forces the Lv2 root
        // visible if Lv2 is in the random store list.
        SetActive(GetTrans("storeLv2Root"), VipSys.Instance.CheckOpenLv2Store(-1));

        List<StoreSys.EnumStoreType> helperToBeRemoved = StoreSys.Instance.GetRandomStoreLs();

        for(int i = 0; i < helperToBeRemoved.Count; ++i)
        {
            StoreSys.EnumStoreType enumStoreType = helperToBeRemoved[i];

            switch(enumStoreType)
            {
                case StoreSys.EnumStoreType.EST_Lv2:
                    SetActive(GetTrans("storeLv2Root"), true);
                    break;
            }
        }

        // Shows the unlock popup once for a newly opened random store, then resets the type to -1.
        // Types 1 to 3 map to p2 values 24 to 26; any other type leaves p2 at its default.
        if(StoreSys.Instance.m_newOpenRandomType != -1 && !LocalSys.Instance.CheckIsPrePublish())
        {
            PopupWindowManager.getinstance().Unlock();
            PopupItem popupItem = new PopupItem();
            popupItem.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
            popupItem.p1 = 2;
            switch (StoreSys.Instance.m_newOpenRandomType)
            {
                case 1:
                    popupItem.p2 = 24;
                    break;
                case 2:
                    popupItem.p2 = 25;
                    break;
                case 3:
                    popupItem.p2 = 26;
                    break;
                default:
                    break;
            }
            PopupWindowManager.getinstance().PushWindow(popupItem);
            StoreSys.Instance.m_newOpenRandomType = -1;
        }
    }

    private void HandleClickStore(GameObject gb)
    {
        // The Lv1 and Lv2 cases match names ending in "Btn", while Lv3 and Lv4 match the bare
        // names. Any other name opens nothing.
        switch(gb.name)
        {
            case "storeLv1Btn":
                OpenStore(StoreSys.EnumStoreType.EST_Lv1);
                break;
            case "storeLv2Btn":
                OpenStore(StoreSys.EnumStoreType.EST_Lv2);
                break;
            case "storeLv3":
                OpenStore(StoreSys.EnumStoreType.EST_Lv3);
                break;
            case "storeLv4":
                OpenStore(StoreSys.EnumStoreType.EST_Lv4);
                break;
        }
    }

    // 帮会宝塔领奖后刷新主城界面
    public static void UpdateTrasureUI()
    {
        // Uses AddEvent rather than the AddEventNow calls used elsewhere in this class.
        EventSys.Instance.AddEvent(EEventType.UpdateMain2UI);
    }

    public static void OpenStore(StoreSys.EnumStoreType enumStoreType)
    {
        StoreSys.Instance.OpenStore(enumStoreType);
    }

    private Transform InitPlayer()
    {
        // When the main weapon fails CheckEquipAvailable, a fixed equipment id is used instead, so
        // equipData is set before the prefab is built.
        Transform playerBtn = this.GetTrans("playerBtn", true);

        //装备
        EquipData equipData = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        if (!EquipSys.CheckEquipAvailable(equipData))
        {
            equipData = new EquipData(809000);
        }

        this.InitPlayerPrefab(equipData, GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName(), playerBtn, -1, ResourceMgr.GetCacheStoreType(), EquipSys.Instance.GetSelfEquipSuitBuffItem());
        Transform player = GetTrans(playerBtn, "Player");

        // The weapon set from the table decides the weapon handling when mounted and selects the
        // ResHorseWeapon offset.
        int weaponSet = equipData.m_tableData.set;
        //马背姿势
        if (MountSys.Instance.m_selfOnMountUI && !MountSys.Instance.IsHideSelfHorse())
        {
            // The mounted pose swaps in a sex-specific animator controller.
            this.InitAnimatorController(player, MountSys.GetAnimatorControllerNameBySex(CAccMgr.Instance.Sex, 1));

			Transform rightWeapon = TortaDorUITools.GetTrans(player, "weaponNodeRight");
			Transform leftWeapon = TortaDorUITools.GetTrans(player, "weaponNodeLeft");

            if (rightWeapon != null)
            {
                // For weapon set 4, the first weapon under the left node is moved to the right
                // node, with its local position and rotation reset to zero.
                if (weaponSet == 4 && leftWeapon.childCount > 0)
                {
                    Transform temp = leftWeapon.GetChild(0);
                    if (temp != null)
                    {
                        temp.parent = rightWeapon;
                        temp.localEulerAngles = Vector3.zero;
                        temp.localPosition = Vector3.zero;
                    }
                }

                // The horse-weapon table supplies the right weapon node's local offset for this
                // set, mount id and advance level. With no entry, the node keeps its default.
                ResHorseWeapon hw = MountSys.GetResHorseWeapon(weaponSet, MountSys.Instance.EquipMountID, MountSys.Instance.EquipMountAdv);
                if (hw != null)
                {
                    rightWeapon.localPosition = new Vector3(hw.Px, hw.Py, hw.Pz);
                    rightWeapon.localEulerAngles = new Vector3(hw.Rx, hw.Ry, hw.Rz);
                }

            }

            // UI里 面朝左
            playerBtn.localEulerAngles = new Vector3(0, -30, 0);
            
        }
        else
        {
            // UI里 面朝左
            playerBtn.localEulerAngles = new Vector3(0, 0, 0);            
        }

        this.InitFaBao();

        // NGUITools.SetLayer works recursively, so the new model and the magic weapon take
        // playerBtn's layer.
        NGUITools.SetLayer(playerBtn.gameObject, playerBtn.gameObject.layer);

        Transform shadow = GetTrans(playerBtn, "shadow");
        if (shadow != null)
        {
            DestroyImmediate(shadow.gameObject);
        }

        if (equipData != null)
        {
            // Drag rotation is added to playerBtn only when standing. When mounted,
            // InitPlayerAndMount adds drag rotation to the mount instead.
            if (!MountSys.Instance.m_selfOnMountUI || MountSys.Instance.IsHideSelfHorse())
            {
                this.AddDragRotation(playerBtn, false, -1, true, true);
            }
        }

        if (equipData == null && shadow != null)
        {
            AnimMgr anim = TortaDorTools.GetOrAddComponent<AnimMgr>(player.gameObject);
            anim.playStandby(1, "standby");
        }

        // 加翅膀
        zenrelin.ResWingItem wing = CClothesSys.Instance.GetWingItemInfo(CClothesSys.Instance.m_curShowWingLevel, CClothesSys.Instance.m_curShowWingOrder);
        // The wing shows only if wing data exists, the player level reaches the condition level
        // for id 43, and the wing is not hidden by setting. Otherwise any wing is removed.
        if (wing != null &&
                CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(43) &&
                m_hideSelfWing == false)
        {
            this.ShowWing(playerBtn, wing, CClothesSys.Instance.GetOwnWingScaleForSex(), true);
        }
        else
        {
            this.HideWing(playerBtn);
        }

        if(playerBtn != null)
        {
            CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(playerBtn, playerBtn.localScale.x);
        }

		// Recomputed after the model is rebuilt, so the title follows the new Player.
		ResetPlayHalfHeight();

        return player;
    }
    void InitPlayerAndMount()
    {
        Transform playerBtn = this.GetTrans("playerBtn", true);
        if (playerBtn != null)
        {
            // DestroyImmediate removes the old model at once. A deferred Destroy would leave it in
            // place until the end of the frame, and the lookup of "Player" could find the old
            // model. Only the first child is removed.
            if (playerBtn.childCount != 0)
            {
                DestroyImmediate(playerBtn.GetChild(0).gameObject);
            }
        }
        m_playerTrans = InitPlayer();
        if (m_playerTrans != null)
        {
            //是否骑乘马
            if (MountSys.Instance.m_selfOnMountUI && !MountSys.Instance.IsHideSelfHorse())
            {
                // The mount is spawned with the player as rider, and drag rotation goes on the
                // mount's GameObject.
                m_mountInfo = MountSys.Instance.StartMountInUI_Self(m_playerTrans.gameObject);
                if (m_mountInfo.m_selfGB != null)
                {
                    AddMountDragRotation(m_mountInfo.m_selfGB.transform, m_playerTrans, m_mountInfo.m_resID, false);
                }
            }
            else if (m_mountInfo.m_selfGB != null)
            {
                MountSys.EndMountInUI(m_mountInfo.m_selfGB, m_mountInfo.m_ownerGB);
                m_mountInfo = new MountSys.CMountInfo();
            }
        }        

         ResetPlayHalfHeight();       
    }

    public void HideSelfHorse(EEventType eventId, object p1, object p2)
    {
        Transform playerBtn = this.GetTrans("playerBtn", true);

        // p1 is true to hide the horse and false to show it. Both branches act only while
        // m_selfOnMountUI is set.
        bool isHideSelfHorse = (bool)p1;

        if (isHideSelfHorse)
        {
            if (MountSys.Instance.m_selfOnMountUI)
            {
                if (playerBtn != null)
                {
                    if (playerBtn.childCount != 0)
                    {
                        DestroyImmediate(playerBtn.GetChild(0).gameObject);
                    }
                }
                // Only the player is rebuilt. InitPlayer now sees the horse as hidden and uses the
                // standing pose and rotation.
                InitPlayer();
            }
        }
        else
        {
            if (MountSys.Instance.m_selfOnMountUI)
            {
                // Sets the equip-mount flag before the full rebuild, so the mount is spawned
                // again.
                MountSys.Instance.m_equipMount = true;
                InitPlayerAndMount();
            }
        }
    }

    void HideMagicWeapon(EEventType eventId, object p1, object p2)
    {
        bool ishidemagic = (bool)p1;

        if(ishidemagic)
        {
            if(m_fabaoGO != null)
            {
                // Deactivating first hides the model at once, because Destroy only takes effect at
                // the end of the frame.
                m_fabaoGO.SetActive(false);

                Destroy(m_fabaoGO);
            }
        }
        else
        {
            InitFaBao();
        }
    }

	private void ResetPlayHalfHeight()
	{
		m_titleRootNode = GetTrans(GetTrans("playerBtn", true), "Player");

		CharacterController ct = m_titleRootNode.GetComponent<CharacterController>();

		// For example, a height of 2, center.y of 1 and lossyScale.y of 1.5 give (1 + 1) × 1.5 = 3
		// world units above the pivot. This needs a CharacterController on Player.
		m_playHalfHeight = (ct.height / 2 + ct.center.y) * m_titleRootNode.lossyScale.y;
	}

	private void UpdatePlayerTitlePos()
	{
		if(m_titleRootNode == null) return;

		Transform mainCameraTrans = GetTrans("DragCamera/Camera");
		Camera mainCamera = mainCameraTrans.GetComponent<Camera>();

		// The point is 0.5 units to the side of the pivot and m_playHalfHeight above it, projected
		// through "DragCamera/Camera".
		Vector3 titlePos = WorldToScreenPos(new Vector3(m_titleRootNode.position.x + 0.5f , m_titleRootNode.position.y + m_playHalfHeight , m_titleRootNode.position.z) , mainCamera);

		// Shifts the screen point into the coordinates sent with UI_UpdateMainUIPos. For example,
		// x 700 with a UI max width of 1280 gives 60, and y 300 with a screen height of 720 gives
		// 660.
		titlePos = new Vector3(titlePos.x - TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2
			, titlePos.y + TortaDorWindowMgr.Instance.GetScreenHeight() / 2 , 0);

		EventSys.Instance.AddEventNow(EEventType.UI_UpdateMainUIPos , titlePos);
	}

	private void UpdateUIPos()
	{
	}

	private void InitFaBao()
	{
        Transform playerBtn = this.GetTrans("playerBtn", true);

		// Picks one of the four "_main" offsets from mount state and whether the clothes model
		// name contains "female".
		if(MountSys.Instance.m_selfOnMountUI && !MountSys.Instance.IsHideSelfHorse())
		{
            if (GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName().Contains("female"))  // 第二版女主
            {
                InitFaBao(playerBtn, m_fabaoPositionOfFemaleInRide_main);
            }
            else
            {
                InitFaBao(playerBtn, m_fabaoPositionOfMaleInRide_main);
            }            
		}
		else
		{
            if (GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName().Contains("female"))  // 第二版女主
            {
                InitFaBao(playerBtn, m_fabaoPositionOfFemaleInStand_main);
            }
            else
            {
                InitFaBao(playerBtn, m_fabaoPositionOfMaleInStand_main);
            }
		}
	}

    public static Vector3 m_fabaoPositionOfMaleInRide = new Vector3(-0.4f, -0.7f, -0.1f);
    public static Vector3 m_fabaoPositionOfMaleInStand = new Vector3(-0.3f, 0.4f, -0.2f);

    public static Vector3 m_fabaoPositionOfFemaleInRide = new Vector3(-0.4f, -0.8f, -0.15f);
    public static Vector3 m_fabaoPositionOfFemaleInStand = new Vector3(-0.4f, 0.2f, -0.6f);

    // 第二版男主琅代（主城专用)
    public static Vector3 m_fabaoPositionOfMaleInRide_main = new Vector3(-0.7f, 0.5f, 2f);
    public static Vector3 m_fabaoPositionOfMaleInStand_main = new Vector3(-1.03f, 0.4f, 1f);
    // 第二版女主
    public static Vector3 m_fabaoPositionOfFemaleInRide_main = new Vector3(-0.7f, 0.4f, 2f);
    public static Vector3 m_fabaoPositionOfFemaleInStand_main = new Vector3(-1.03f, 0.35f, 1f);

	//UI法宝
	private void InitFaBao(Transform parentTrans, Vector3 localPosition)
	{
        // With the MagicWeapon switch off, the method returns before touching m_fabaoGO, so any
        // existing instance stays.
        if(FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.MagicWeapon) == false)
        {
            return;
        }
		// The old instance is destroyed before the Lua query. If the query then reports no weapon
		// or a hidden one, nothing is shown.
		if(m_fabaoGO != null)
		{
			Destroy(m_fabaoGO);
		}

        LuaSystemRoot mws = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");

        // The system id is set to 0 before reading the weapon id, so the id read is the one for
        // that system.
        mws.CallLuaFunc("SetCurUseSysID", 0);
        int mwid = mws.GetLuaIntData("GetUseMagicWeaponID");
        if (mwid == 0 || mws.GetLuaBoolData("IsHideMW"))
        {
            return;
        }

		ResMagicWeapon mw = ResourceSys.Instance.GetEntry<ResMagicWeaponList>(mwid) as ResMagicWeapon;
        m_fabaoGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon, mw.model, RessStorgeType.RST_Never);
		m_fabaoGO.transform.parent = parentTrans;
		m_fabaoGO.transform.localPosition = localPosition;
		m_fabaoGO.transform.localEulerAngles = Vector3.zero;
		m_fabaoGO.transform.localScale = new Vector3(1, 1, 1);

		// Particles are scaled by playerBtn's x scale, so effects match the model's size in the
		// UI.
		float scaleRadio = parentTrans.localScale.x;
		WindowRoot.AutoSizeParticle(m_fabaoGO, scaleRadio);
		NGUITools.SetLayer(m_fabaoGO, parentTrans.gameObject.layer);
	}

	//更改宠物的名字、等级字体以及颜色
	private void InitPet()
	{
        LuaSystemRoot petSys_sk = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        LuaSystemRoot petSys = GameRoot.Instance.GetLuaSystem("PetSys");

        // Uses the following pet, then falls back to the battle pet. With neither, nothing is
        // rebuilt and the old pet stays.
        int petId = petSys.GetLuaIntData("GetCurFollowPetID");
        if(petId == 0)
        {
            petId = petSys.GetLuaIntData("GetCurBattleID");
        }
        if(petId == 0)
        {
            return;
        }

        string petName = petSys_sk.GetLuaStringData("GetName", petId);
        string petModelName = petSys_sk.GetLuaStringData("GetModelName", petId);

		Transform petBtn = GetTrans("petBtn");

        // Pet 1014 sits at x -19.3 and all others at -20.3. Riding adds 3, so a standard pet on a
        // mount ends at -17.3.
        if(petId == 1014)//幻影妖狐
        {
            petBtn.localPosition = new Vector3(-19.3f, petBtn.localPosition.y, petBtn.localPosition.z);
        }
        else
        {
            petBtn.localPosition = new Vector3(-20.3f, petBtn.localPosition.y, petBtn.localPosition.z);
        }

		if(MountSys.Instance.m_selfOnMountUI && !MountSys.Instance.IsHideSelfHorse())
		{
			petBtn.localPosition = new Vector3(petBtn.localPosition.x + 3, petBtn.localPosition.y, petBtn.localPosition.z);
		}

		GameObject pet = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, petModelName, RessStorgeType.RST_Never);

		if(pet == null || petBtn == null)
			return;

        int childCount = petBtn.childCount;
        // Children are destroyed from the last index down, so the indices still to be visited stay
        // valid. The previous pet model is cleared before the new one is added.
        for (int i = childCount - 1; i >= 0; i--)
        {
			Transform childTr = petBtn.GetChild(i);
            if (childTr != null)
            {
                DestroyImmediate(childTr.gameObject);
            }
        }

        
		pet.transform.parent = petBtn;
        // Captured before the scale is reset. For example, a prefab scale of 2 gives 0.5, which is
        // passed to AutoSizeParticle and the Lua effect check.
        float scale = 1.0f / pet.transform.localScale.x;

        pet.transform.localScale = Vector3.one;
        pet.transform.localEulerAngles = Vector3.zero;
        pet.transform.localPosition = Vector3.zero; 
        // Pets 1009 and 1012 are lowered by 0.78 units.
        if (petId == 1009 || petId==1012)
		{
			pet.transform.localPosition = new Vector3(0, -0.78f, 0);
		}
		NGUITools.SetActive(pet, true);

		// Disabling every collider on the pet keeps it out of collisions and raycasts.
		Collider[] comps = pet.GetComponentsInChildren<Collider>();
		for(int c = 0; comps != null && c < comps.Length; c ++)
		{
			Collider comp = comps[c];
			comp.enabled = false;
		}
		WindowRoot.AutoSizeParticle(pet, scale);
		
		//设定宠物变色
		Transform meshTf = TortaDorUITools.GetTrans(pet.transform, "MeshRenderer");
		SkinnedMeshRenderer smRenderer = meshTf.GetComponent<SkinnedMeshRenderer>();
		Material petMaterial = smRenderer.material;

        // Gives petBtn the same layer as playerBtn.
        NGUITools.SetLayer(petBtn.gameObject, GetTrans("playerBtn").gameObject.layer);
		AddPetDragRotation(petBtn, petId, false);
		
		WindowRoot luaWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");

		m_petName = luaWindow.GetTrans("maincity_petName", true);
        GameObject petLabel;
        // Reuses the label already under the Lua main window, or instantiates one. A new label is
        // renamed "maincity_petName" so the next InitPet finds it.
        if (NullUtil.IsNull(m_petName))
        {
            petLabel = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_petname", RessStorgeType.RST_Never);
            petLabel.name = "maincity_petName";
        }
        else
        {
            petLabel = m_petName.gameObject;
        }
        
        SetActive(petLabel.transform, true);
        m_petName = petLabel.transform;
		// These two static references are what Update reads to keep the label following the pet.
		m_pet = pet.transform;
		SetNameLabelPos(petLabel.transform, pet.transform);
		SetPetNameLabelText(petName, petLabel.transform);

        // 临时特效显示UI下，要特殊处理下特效，以免与信件模型特效重叠
        WindowBaseLua.m_luaMgr.CallLuaFunction("PetEquipSys.CheckPetNeedAddFx", pet.transform, petId, scale);

	}

	//令上面那3个相关的标签时刻跟随玩家
	protected void Update()
	{
		// Outside the main-city state the pet label is hidden instead of moved.
		if(m_petName != null && m_pet != null)
		{
			if(GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
			{
				SetNameLabelPos(m_petName, m_pet);
			}
			else
			{
				SetActive(m_petName, false);
			}
			
		}

        // The title is placed only when titles are not hidden and ResetPlayHalfHeight has run.
        if(CPlayerTitleSys.Instance.m_hideShowTitle == false && m_titleRootNode != null)
        {
			UpdatePlayerTitlePos();
        }
	}

	private void SetNameLabelPos(Transform name, Transform go)
	{
        
		CharacterController ct = go.GetComponent<CharacterController>();

        // A target with no CharacterController leaves the label untouched.
        if(NullUtil.IsNull(ct))
        {
            return;
        }

		WindowRoot luaWindow =TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");
		if(luaWindow != null)
		{
			SetActive(name, true);
			// For example, a localScale.x of 2 gives a ratio of 1.7. A controller height of 1 and
			// center.y of 0.5 then give 1.7 + 1.2 + 0.75 = 3.65 units above the pet.
			float ratio = 1.0f + (go.transform.localScale.x - 1.0f) * 0.7f;
			float height = (ct.height * ratio) + 1.2f + ct.center.y * 1.5f;
            Vector3 nameSpacePos = go.transform.position + new Vector3(0, height, 0);
			Camera petCamera = GetTrans("Camera").GetComponent<Camera>();
			
			// The point is projected through the scene "Camera", z is set to 0, and the result is
			// unprojected through the Lua window's camera into UI world space.
			Vector3 screenPoint = petCamera.WorldToScreenPoint(nameSpacePos);
			
			screenPoint.z = 0f;
			
			if(!NullUtil.IsNull(luaWindow.m_cameraStruct.m_camera))
			{
                Vector3 worldPos = luaWindow.m_cameraStruct.m_camera.ScreenToWorldPoint(screenPoint);

                // The label moves only when it is at least 0.001 units from the new spot, which
                // avoids rewriting an unchanged position every frame.
                if(Vector3.Distance(name.position, worldPos) >= 0.001f)
                {
                    name.position = worldPos;
                }
			}
			
			// Reparented under the Lua window once, with the scale reset to one so the parent's
			// scale is not inherited.
			if(name.parent != luaWindow.transform)
			{
				name.parent = luaWindow.transform;
				name.localScale = Vector3.one;
			}
		}
		else
		{
			// Without the Lua main window the label is hidden.
			SetActive(name, false);
		}
	}

	private void SetPetNameLabelText(string petName, Transform trans)
	{

		// Only the name is shown. The level and guild name children are hidden.
		SetLabel(GetTrans(trans, "uname"), petName);
		
		Transform level = GetTrans(trans, "level");
		SetActive(level, false);
		SetActive(GetTrans(trans, "guildname"), false);
	}

    private void HandleNanBei()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.NorthStation))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_main_ui_window, true, 0);
        }
    }
    private void HandleJiuMei()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.Rescue))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true, 0);
        }        
    }

    private void HandleGuoGuan()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.Guoguanzhanjiang))
        { 
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guoguanzhanjiang_ui_window, true, 0);
        }
    }

    private void HandlePvpBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.ArenaSystem))
        { 
            GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
        }
    }

    private void HandlePlayerClick()
    {
    }

    private void HandleTowerBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.Tower))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tongtianta_ui_window, true, 0);
        }
    }
    private void HandleKuafuzhanBtn()
    {
        // Checks whichever of the two functions has the lower open level, with RTPVPKServer
        // winning a tie. For example, levels 40 for RTPVP1v1PKServer and 45 for RTPVPKServer mean
        // RTPVP1v1PKServer is checked. Either way the same Lua window opens.
        if(OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.RTPVP1v1PKServer) >=
            OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.RTPVPKServer))
        {
            if (WindowRoot.CheckHasOpen(EnumFunctionID.RTPVPKServer))
            {
                WindowBaseLua.m_luaMgr.CallLuaFunction("newPvp1v1Sys.OpenSelectMainWindow");
            }
        }
        else if (WindowRoot.CheckHasOpen(EnumFunctionID.RTPVP1v1PKServer))
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction("newPvp1v1Sys.OpenSelectMainWindow");
        }        
    }
    private void HandleJuxianzhuan()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.Juxianzhuang))
        {
            SceneManager.Instance.Enter(SceneType.JuXianZhuang);
        }
    }
    private void HandlePveTeamBtn()
    {
        if(WindowRoot.CheckHasOpen(EnumFunctionID.PveTeam))
        { 
            PveTeamSys.Instance.EnterWaitScene();
        }
    }
    private void HandleSnatch()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.SnatchOpenFun))
        { 
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_gem_ui_window, true, 0);
            // Besides opening the window, the ride-follow system id is set for snatch, as it is
            // for the world boss below.
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_SNATCH);
        }
    }

    private void HandleGongHuiBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.GongHuiSystem))
        { 
            GuildSys.Instance.ShowGuildUI(true);
        }
    }

    private void HandleShenShouBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.ShenShou))
        { 
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.constellation_main_ui_window, true, 0);
        }
    }

    private void HandleWordBossBtn()
    {
        if (WindowRoot.CheckHasOpen(EnumFunctionID.WorldBoss))
        {           
            WorldBossSys.Instance.GoWorldBossScene();
            MountSys.Instance.SetFollowSysID(ERideFollowSys.HORSE_WORLD_BOSS);
        }       
    }

    /// <summary>
    /// These flags mark which lightmap is currently applied. Each stops the same texture being
    /// reloaded on every 60-second check.
    /// </summary>
    private bool isChangeDayMap = false;
    private bool isChangeNightMap = false;

    private bool isChangeDate = false;

    private bool isInFullCoverageWindow = false;
    private LightMapType lightMapType = LightMapType.None;

    private enum LightMapType
    {
        None = 0,
        Day = 1,
        Night = 2,
    }

    private void SetCurrentDateState()
    {
        int hour = TimerSys.Instance.GetCurrentDate().Hour;

        // Night covers 19:00 to 06:59. For example, 18:59 is day and 07:00 is day, while 19:00 and
        // 06:59 are night. Pre-publish is always night.
        if (hour >= 19 || hour < 7 || LocalSys.Instance.CheckIsPrePublish())
        {
            lightMapType = LightMapType.Night;

            if (isChangeNightMap == false)
            {
                isChangeNightMap = false;
            }

            if (isChangeDayMap == true)
            {
                isChangeDayMap = false;
            }
        }
        else
        {
            lightMapType = LightMapType.Day;

            // Clearing the flag for the map being left lets the next switch back reload it.
            if (isChangeNightMap == true)
            {
                isChangeNightMap = false;
            }

            if (isChangeDayMap == false)
            {
                isChangeDayMap = false;
            }
        }

        ChangeCurrentLighMapByTime();
    }
    private UnityEngine.Object GetLightMap(string name)
    {
        // A bundle asset from CABLoadSys is preferred. Otherwise the map is loaded from Resources
        // under LightMapPath.
        UnityEngine.Object asset = CABLoadSys.Instance.GetOB(name);
        if (asset == null)
            return Resources.Load(LightMapPath + name);
        else
            return asset;
    }

    private const string LightMapPath = "Scene/zhucheng/";
    private void ChangeCurrentLighMapByTime()
    {
        // The map changes only on the first entry or while a full-coverage window is showing.
        if (isInFullCoverageWindow == false && isFirstInScene == false)
        {
            return;
        }

        if (lightMapType == LightMapType.Night)
        {
            if (isChangeNightMap == false)
            {
                // The flag is set before loading, so the next call skips this branch until
                // SetCurrentDateState clears it.
                isChangeNightMap = true;
                Texture2D nightTexture2D = GetLightMap("NightLightmapFar-0") as Texture2D;

                SetMainCityLightingMap(nightTexture2D);
                ChangeBackgroundEffect(false);
                InitMainCityFX(lightMapType);
            }
        }
        else if (lightMapType == LightMapType.Day)
        {
            if (isChangeDayMap == false)
            {
                isChangeDayMap = true;
                Texture2D dayTexture2D = GetLightMap("DayLightmapFar-0") as Texture2D;

                SetMainCityLightingMap(dayTexture2D);
                ChangeBackgroundEffect(true);
                InitMainCityFX(lightMapType);
            }
        }

        // Cleared after the first call even if no map was applied, so every later change needs a
        // full-coverage window.
        if (isFirstInScene)
        {
            isFirstInScene = false;
        }
    }

    private void ChangeBackgroundEffect(bool isDay)
    {
        // The sky children are found under the first object tagged "tiankong". Day shows the sky
        // and sunlight and hides the stars and night sky; night does the reverse.
        GameObject tiankongGB = GameObject.FindGameObjectWithTag("tiankong");

        Transform fxStar = TortaDorUITools.GetTrans(tiankongGB.transform, "fx_star");
        Transform ztionkong = TortaDorUITools.GetTrans(tiankongGB.transform, "zhucheng_tiankong");
        Transform zheiye = TortaDorUITools.GetTrans(tiankongGB.transform, "zhucheng_heiye");
        Transform yangguang = TortaDorUITools.GetTrans(tiankongGB.transform, "fx_yangguang");

        if (isDay)
        {       
            //主城后期优化移动材质球下的shader
            ChangeMaterialFx(ztionkong);
            NGUITools.SetActive(ztionkong.gameObject, true);
            NGUITools.SetActive(yangguang.gameObject, true);
            NGUITools.SetActive(fxStar.gameObject, false);
            NGUITools.SetActive(zheiye.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(fxStar.gameObject, true);
            NGUITools.SetActive(zheiye.gameObject, true);
            NGUITools.SetActive(ztionkong.gameObject, false);
            NGUITools.SetActive(yangguang.gameObject, false);
        }
    }
    //移动平台：去掉主城材质球下面的shader
    private void ChangeMaterialFx(Transform trans)
    {
        if (trans!=null)
        {
            // Reading renderer.material gives this renderer its own material instance, so the
            // shader swap affects only this renderer. Shader.Find returns null when the shader is
            // not available, and the material is then left as it is.
            Material mat = trans.renderer.material;
            if (mat != null)
            {   
                Shader fx = Shader.Find("Unlit/Texture");
                if (fx!=null)
                {
                    mat.shader = fx;
                }
            }
        }
    }

    private void SetMainCityLightingMap(Texture2D targetTexture)
    {
        // The array keeps the current slot count, and every slot gets the same far texture. Only
        // the far map is assigned, and assigning the array to LightmapSettings applies it.
        LightmapData[] lightmapDatas = new LightmapData[LightmapSettings.lightmaps.Length];

        for (int i = 0; i < lightmapDatas.Length; i++)
        {
            LightmapData lightMap = new LightmapData();
            lightMap.lightmapFar = targetTexture;
            lightmapDatas[i] = lightMap;
        }

        LightmapSettings.lightmaps = lightmapDatas;
    }

    public void SetBuildingInScreen(string buildingName)
    {
        Transform building = GetTrans(buildingName);

        Transform dragCamera = GetTrans("DragCamera");
        mainCityCameraCtrl rayControl = dragCamera.GetComponent<mainCityCameraCtrl>();

        if (NullUtil.IsNull(rayControl))
        {
            return;
        }

        // The camera is moved along x to the building, keeping its y and z, and then the camera
        // control updates. Without a mainCityCameraCtrl nothing moves.
        dragCamera.position = new Vector3(building.transform.position.x
                                         , dragCamera.position.y, dragCamera.position.z);

        rayControl.UpdateTrans(0);
    }
    private UnityEngine.Object GetMainCityOB(string path, string name)
    {
        UnityEngine.Object asset = CABLoadSys.Instance.GetOB(name);
        if (asset == null)
        {
            // For a path P and name N the fallback load is "Scene/zhucheng/P/N".
            path = LightMapPath + path;
            asset = Resources.Load(path + "/" + name);
        }
        return asset;
    }
    private void SetTex2D(string name, Texture2D tex, string param)
    {
        // A null texture, a missing object or a missing renderer leaves the material unchanged.
        // Exceptions from SetTexture are logged, not thrown.
        if (tex == null) return;
        GameObject go = GameObject.Find(name);
        if (go == null)
            return;
        if (go.renderer == null)
        {
            return;
        }
        try
        {
            go.renderer.material.SetTexture(param, tex);
        }
        catch (System.Exception e)
        {
            Debug.LogError("exception" + e.ToString());
        }
    }
    private void InitMainCityType()
    {
        // Only non-default city types change textures. For a type string T, for example,
        // "T_zhucheng_groud" goes into _Splat0 of the terrain object.
        if (CSvrConfigSys.Instance.GetCurrentMainCityType() != CSvrConfigSys.EnumMaincityType.Default)
        {
            string path = CSvrConfigSys.Instance.GetCurrentMainCityType().ToString();
            Texture2D terraintex = GetMainCityOB(path,path + "_zhucheng_groud") as Texture2D;
            SetTex2D("Scenezhucheng_terrain2", terraintex, "_Splat0");

            Texture2D treetex = GetMainCityOB(path, path + "_zhucheng_tree") as Texture2D;
            SetTex2D("-mesh", treetex, "_MainTex");

            Texture2D matoutex = GetMainCityOB(path, path + "_zhucheng_matou") as Texture2D;
            SetTex2D("zhucheng_other7-mesh-mesh", matoutex, "_MainTex");

        }
    }
    private void InitMainCityFX(LightMapType type)
    {
        if (CSvrConfigSys.Instance.GetCurrentMainCityType() != CSvrConfigSys.EnumMaincityType.Default)
        {
            string add = "";
            string remove = "";
            if (type == LightMapType.Day)
            {
                add = "baitian";
                remove = "wanshang";
            }
            else
            {
                add = "wanshang";
                remove = "baitian";
            }
            // The effect for the other time of day is destroyed. If the current one is already
            // under DragCamera, nothing more is done.
            Transform fx = GetTrans(GetTrans("DragCamera"), remove);
            if (fx != null)
            {
                GameObject.Destroy(fx.gameObject);
            }


            fx = GetTrans(GetTrans("DragCamera"), add);
            if (fx != null)
                return;
            string path = CSvrConfigSys.Instance.GetCurrentMainCityType().ToString();

            // The effect name is "<type>_fx_zhucheng_" plus "baitian" or "wanshang". The instance
            // is parented under DragCamera with its local transform reset and DragCamera's layer.
            string name = path + "_fx_zhucheng_" + add;
            GameObject go = UnityEngine.Object.Instantiate(GetMainCityOB(path,name)) as GameObject;

            if (go != null)
            {
                go.transform.parent = GetTrans("DragCamera");
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.transform.localEulerAngles = Vector3.zero;
                SetLayer(go.transform, GetTrans("DragCamera").gameObject.layer);
            }
        }
    }
}
