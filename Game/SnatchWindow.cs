/*
 * Drives a snatch-and-compose screen with three tabs (StrongStone, GemStone and RideEquip compose
 * targets), a scroll list of target items, up to six fragment slots for the selected target, and a
 * team and weapon panel. InitWindow opens it and calls InitWindowDetail, which picks the tab from
 * the open state, the static OpenGemPatchs or yeqianType requests, and level gates.
 * RefreshStoneList then fills stoneList and the scroll cells, and RefreshCompose lays out the
 * fragment slots of stoneList[m_selectIndex] through GENList. The static m_selectStoneType and the
 * fields m_selectIndex and stoneList are shared by every refresh and click path. A compose click
 * sends a request, locks input, and DelayButtonCliable unlocks it and rebuilds the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnatchWindow : TopBarRoot
{
    /// <summary>
    /// Upper bound of the SelectYeqian loop, which looks up children named "yeqian1" to "yeqian3".
    /// </summary>
    const int M_TOTAL_YEQIAN_NUM = 3;

    /// <summary>
    /// Opening refreshes the top bar and all content, posts the main-city red-point state and
    /// cancels one guide module. Closing with state 1, as HandleBackBtn does, clears the remembered
    /// tab and index. A state of 2 on open is read by InitWindowDetail to force the RideEquip tab.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        //状态改变isOpen开启时刷新因为需要刷新铜币和钻石,在inittopBar方法中
        InitCamera(open, true, true, false, -1);//刷新相机,显示标记
        base.InitWindow(open, state);
        if (open == true)
        {
            InitTopBar();
            InitWindowDetail(state);
            //开启
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SnatchOpenFun, SnatchSys.Instance.NeedRedPoint());
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module57, false);

        }
        else
        {
            //关闭
            if (state == 1)
            {
                // m_selectStoneType is static and outlives this call, and InitWindowDetail only
                // picks a default tab when it is None, so this reset makes the next open choose
                // the tab again from level and inventory.
                m_selectStoneType = SnatchComposeType.None;
                m_selectIndex = 0;
            }
        }
    }

    /// <summary>
    /// TopType is assigned before base.CreateWindow runs, so anything the base reads during
    /// creation sees 2. Each call registers one more SwapWeapon handler that redraws the weapon
    /// slots.
    /// </summary>
    protected override void CreateWindow()
    {
        TopType = 2;

        base.CreateWindow();
        SetLabel(GetTrans("yeqian3"), TextData.GetText(192327));
        EventSys.Instance.AddHander(EEventType.SwapWeapon, (eventId, param1, param2) => {
            RefreshWeapon();
        });
    }

    /// <summary>
    /// Writes the fixed captions of the two weapon slots. It runs on every InitWindowDetail.
    /// </summary>
    void SetStaticData()
    {
        SetLabel(GetTrans(GetTrans("weapon1"), "name"), TextData.GetText(1764)); //主武器
        SetLabel(GetTrans(GetTrans("weapon2"), "name"), TextData.GetText(1765));
    }

    /// <summary>
    /// Position in stoneList, not an item id. RefreshCompose clamps it to the list, and
    /// ChangeYeQian resets it to 0.
    /// </summary>
    int m_selectIndex = 0; //选中的宝石合成（对应列表）
    /// <summary>
    /// The order of steps matters. First the tab and an item id to preselect are chosen. Then the
    /// list is rebuilt for that tab, the id is turned into a list index, and the compose panel is
    /// drawn. Only after that does the camera jump to the cell, and a pending yeqianType tab
    /// request is applied last.
    /// </summary>
    void InitWindowDetail(int state)
    {
        // Item id to preselect. 0 means nothing to jump to.
        int lastSelectId = 0;
        //装备
        if (state == 2)
        {
            m_selectStoneType = SnatchComposeType.RideEquip;
            object obj = UITempDataPool.GetData(EnumUITempData.ETD_SnatchRideEquipID);
            // The type test comes before the unboxing cast, so a missing or non-int pool entry
            // leaves the id at 0.
            if (obj != null && obj is int)
            {
                lastSelectId = (int)obj;
            }
        }

        SetStaticData();
        SetActive(GetTrans("ComposeMask"), false);
        // Default tab. StrongStone is the start. It becomes GemStone when no StrongStone item can
        // be snatched and the BaoShi level is reached. RideEquip then overrides both once the Ride
        // level is reached. For example, a player above both levels always lands on RideEquip
        // here, whatever the inventory.
        if (m_selectStoneType == SnatchComposeType.None)
        {
            m_selectStoneType = SnatchComposeType.StrongStone;
            if (!SnatchSys.Instance.CheckHasItem(SnatchComposeType.StrongStone) &&
                CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.BaoShi)
            )
            {
                m_selectStoneType = SnatchComposeType.GemStone;
            }
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Ride)
                )
            {
                m_selectStoneType = SnatchComposeType.RideEquip;
            }
        }

        // A nonzero OpenGemPatchs is a fragment id. Every compose row with isSnatch set whose cost
        // list holds that id picks the tab from its output item's type: 9 gives GemStone, 25 gives
        // RideEquip, and any other gives StrongStone. The row id becomes the id to preselect. If
        // several rows match, the last one enumerated wins.
        if (OpenGemPatchs != 0)
        {
            ResourceSys ress = GameRoot.GetGameSystem<ResourceSys>();
            Dictionary<object, ProtoBuf.IExtensible> dic = ress.GetTable<zenrelin.ResComposeList>();
            foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in dic)
            {
                zenrelin.Compose tmp = (zenrelin.Compose)item.Value;
                if (tmp.isSnatch != 0)
                {
                    for (int i = 0; i < tmp.cost.Count; i++)
                    {
                        if (tmp.cost[i].id == OpenGemPatchs)
                        {
                            // The compose row id is looked up in the item table as well, so the
                            // compose output and its item entry share one id.
                            zenrelin.ResItem resItem = (zenrelin.ResItem)(GameRoot.GetGameSystem<ResourceSys>()).GetEntry <zenrelin.ResItemsList >(tmp.ID);
                            if (resItem.type == 9)
                            {
                                m_selectStoneType = SnatchComposeType.GemStone;
                            }
                            else
                            {
                                if (resItem.type == 25)
                                {
                                    m_selectStoneType = SnatchComposeType.RideEquip;

                                }
                                else
                                {
                                    m_selectStoneType = SnatchComposeType.StrongStone;
                                }
                            }

                            lastSelectId = tmp.ID;
                        }
                    }
                }
            }
            // Cleared so the request applies to this open only.
            OpenGemPatchs = 0;
        }




        SetActive(GetTrans("fx_baoshixitong_hecheng"), false);
        // Forced rebuild, so stoneList belongs to the tab chosen above before the id search below.
        RefreshStoneList(true);
        //这个是如果需要跳转到碎片界面
        if (lastSelectId != 0)
        {
            // Finds the list index of the preselected id. If the id is absent, m_selectIndex keeps
            // its previous value.
            for (int i = 0; i < stoneList.Count; i++)
            {
                if (lastSelectId == stoneList[i])
                {
                    m_selectIndex = i;
                }

            }
        }
        // Drawn before the jump so the selected cell already carries its "chose" marker.
        RefreshCompose();
        if (lastSelectId != 0)
        {
            (m_draggableCamera as TortaDorDraggableCamraNumRow).JumpTo(GetTrans("packItem_" + m_selectIndex, true).gameObject);
            lastSelectId = 0;
        }
        RefreshOther();
        RefreshFight();

        // A tab request from outside is applied after the default flow. It is cleared only when a
        // switch is made. If the tab already matches, the value stays set for a later open.
        if (yeqianType != SnatchComposeType.None)
        {
            if (m_selectStoneType != yeqianType)
            {
                ChangeYeQian(yeqianType);
                yeqianType = SnatchComposeType.None;
            }
        }


    }

    /// <summary>
    /// On regaining focus every panel is redrawn. The forced list rebuild picks up item counts that
    /// may have changed while another window was in front.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        RefreshStoneList(true);
        RefreshCompose();
        RefreshFight();
        RefreshOther();
    }

    /// <summary>
    /// Reparents and zeroes the local position, so the child snaps exactly onto the anchor.
    /// </summary>
    void SetParent(Transform childTran, Transform parentTrnas)
    {
        childTran.parent = parentTrnas;
        childTran.localPosition = Vector3.zero;
    }

    TortaDorScollView m_EquipScrollview;
    /// <summary>
    /// Static, so the tab survives closing and reopening until InitWindow(false, 1) sets it to
    /// None.
    /// </summary>
    static SnatchComposeType m_selectStoneType = SnatchComposeType.StrongStone;  //当前选中的分页
    /// <summary>
    /// Tab the scroll list was last built for. RefreshStoneList skips the rebuild when this equals
    /// the current tab and no rebuild is forced.
    /// </summary>
    SnatchComposeType m_lastSelectStoneType;
    List<int> stoneList;
    UIDraggableCamera m_draggableCamera;//拖拽的组件
    /// <summary>
    /// Last arrow state applied by UpdatePerSecond. The arrows are touched only when CurArrow
    /// differs from it.
    /// </summary>
    int lastCurState = 0;
    /// <summary>
    /// Cleared while a compose result plays, which makes HandleWidgetClick ignore every click until
    /// DelayButtonCliable sets it again.
    /// </summary>
    bool m_isCanTouch = true;
    /// <summary>
    /// Tab that outside code asks InitWindowDetail to switch to. None means no request.
    /// </summary>
    public static SnatchComposeType yeqianType = SnatchComposeType.None;
    /// <summary>
    /// Row r serves a recipe with r+2 costs, and column i gives the slot number ("suipian" plus
    /// that number) for cost i. For example, 3 costs use row 1, so costs 0, 1 and 2 go to slots 1,
    /// 3 and 5. Columns past the cost count hold -12, which never equals a slot number 1 to 6
    /// parsed from a name.
    /// </summary>
    static int[,] GENList = new int[,] {
        { 1, 4, -12, -12, -12, -12 },
        { 1, 3, 5, -12, -12, -12 },
        { 2, 3, 5, 6, -12, -12 },
        { 1, 2, 3, 5, 6, -12 },
        { 1, 2, 3, 4, 5, 6 } };
    /// <summary>
    /// The scroll view is created once, on first use. Every call then updates tab visibility and
    /// placement and the tab highlight. The cells are rebuilt only when the tab changed or
    /// isRefresh is true.
    /// </summary>
    void RefreshStoneList(bool isRefresh = false)
    {
        if (m_EquipScrollview == null)
        {
            GameObject gb_gemItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "gemItem", RessStorgeType.RST_Never);
            Vector3 itemSizegem = new Vector3(90f, 90f);
            // 90x90 cells, vertical, with SelectStone as the click callback that every cell
            // reports to.
            m_EquipScrollview = new TortaDorScollView(
                GetTrans("GemsView"),
                gb_gemItem, 
                itemSizegem,
                ScrollViewDirection.SVD_Vertical, 2,
                SelectStone, 2);
            m_EquipScrollview.m_hasShowd = false;
            m_EquipScrollview.InitCameraRowAndColumn(2, 3);
            this.m_draggableCamera = m_EquipScrollview.getDraggableCamera();
            // Records the drag camera's starting local position.
            m_CamePosition = new Vector3(m_draggableCamera.transform.localPosition.x, m_draggableCamera.transform.localPosition.y, m_draggableCamera.transform.localPosition.z);
        }

        // Tab 2 is shown only once the BaoShi level is reached.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.BaoShi))
        {
            SetActive(GetTrans("yeqian2"), false);
        }
        else
        {
            SetActive(GetTrans("yeqian2"), true);
        }
        // Once Ride is unlocked, yeqian3 takes anchor pos1 and yeqian1 moves to pos3. Below that
        // level they keep the other placement and yeqian3 is hidden.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Ride)
    )
        {
            SetActive(GetTrans("yeqian3"), true);
            SetParent(GetTrans("yeqian3"), GetTrans("pos1"));
            SetParent(GetTrans("yeqian1"), GetTrans("pos3"));
        }
        else
        {
            SetParent(GetTrans("yeqian3"), GetTrans("pos3"));
            SetParent(GetTrans("yeqian1"), GetTrans("pos1"));
            SetActive(GetTrans("yeqian3"), false);

        }
        //根据类型重新选择一下
        SelectYeqian((int)m_selectStoneType);

        // Rebuilding only on a tab change keeps plain selection clicks from recreating the cells.
        if (m_lastSelectStoneType != m_selectStoneType || isRefresh == true)
        {
            // Item ids of the snatchable targets of this tab. The same ids key the compose table
            // in RefreshCompose.
            stoneList = SnatchSys.Instance.GetCanSnatchListByType(m_selectStoneType);
            // Returns at least stoneList.Count cells, which are indexed in step with stoneList.
            var list = m_EquipScrollview.GetScrollView(stoneList.Count, false);
            for (int i = 0; i < stoneList.Count; i++)
            {
                Transform chileTan = list[i];
                chileTan.name = "packItem_" + i;
                zenrelin.ResItem tmpItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().
                 GetEntry<zenrelin.ResItemsList>(stoneList[i]);
                tortador.BagItem tmpPack = PackSys.CreateInstance().GetItemByID(stoneList[i]);
                SetSprite(GetTrans(chileTan, "icon"), tmpItem.icon);
                SetLabel(GetTrans(chileTan, "num"), (tmpPack.num));
                // The count is written and then hidden, so cells show no number.
                SetActive(GetTrans(chileTan, "num"), false);
                SetQulity(GetTrans(chileTan, "level"), tmpItem.quality);
                // Every marker is cleared on rebuild. RefreshCompose sets it again on the selected
                // cell.
                SetActive(GetTrans(chileTan, "chose"), false);
                // 碎片合成不让转阶图标显示
                CheckGemIsCanShow(chileTan,tmpItem, true);
                // Per-cell red point when SnatchSys says that item can be composed now.
                SetActive(GetTrans(chileTan, "redPoint"), SnatchSys.Instance.CheckItemCanCompose(stoneList[i]));
                // An 80x80 collider inside the 90-unit cell lets the cell receive clicks.
                TortaDorTools.GetOrAddComponent<BoxCollider>(chileTan.gameObject).size = new Vector3(80f, 80f, 1f);
                TortaDorTools.GetOrAddComponent<UIButtonMessage>(chileTan.gameObject);
            }
            (m_draggableCamera as TortaDorDraggableCamraNumRow).CenterOnChild(0);

            m_lastSelectStoneType = m_selectStoneType;
        }


    }

    /// <summary>
    /// Tab i is drawn selected when i equals the given index and unselected otherwise. Missing tab
    /// objects are skipped, and an index outside 1 to 3 leaves all three unselected.
    /// </summary>
    void SelectYeqian(int index)
    {
        for (int i = 1; i <= M_TOTAL_YEQIAN_NUM; i++)
        {
            Transform yeqianTrans = GetTrans("yeqian" + i);
            if (yeqianTrans == null)
            {
                continue;
            }
            if (i == index)
            {
                SetActive(GetTrans(yeqianTrans, "btn_select"), true);
                SetActive(GetTrans(yeqianTrans, "btn_unselect"), false);
            }
            else
            {
                SetActive(GetTrans(yeqianTrans, "btn_select"), false);
                SetActive(GetTrans(yeqianTrans, "btn_unselect"), true);

            }
        }
    }

    /// <summary>
    /// Scroll-list click callback. Only calls with keyIndex -1 are handled. The index is parsed
    /// from the text after the 9-character "packItem_" prefix straight into m_selectIndex. If the
    /// parse fails, TryParse still writes 0 there and nothing else happens.
    /// </summary>
    public void SelectStone(Transform trans, int keyIndex, int index)
    {
        if (keyIndex != -1)
        {
            return;
        }
        string name = trans.name;
        if (trans.name.Contains("packItem_"))
        {
            // Kept so the previous cell's "chose" marker can be cleared.
            int lastStoneIndex = m_selectIndex;
            if (int.TryParse(name.Substring(9), out m_selectIndex))
            {
                Transform gemRoot = GetTrans("GemsView");
                Transform lastStoneObj = TortaDorUITools.GetActiveChildTrans(gemRoot, "packItem_" + lastStoneIndex);
                SetActive(GetTrans(lastStoneObj, "chose"), false);
                // With false, the list is rebuilt only if the tab changed. Here it mainly re-syncs
                // the tabs before RefreshCompose marks the new cell.
                this.RefreshStoneList(false);
                this.RefreshCompose();

                PlayUISound(EnumCommonSounds.ES_BtnClick);
            }
        }






    }

    /// <summary>
    /// Draws the selected target in the "gem" slot and its fragment slots. The id
    /// stoneList[m_selectIndex] is read from both the compose table and the item table. An empty
    /// list shows a text-only placeholder and no fragment slots from a recipe.
    /// </summary>
    void RefreshCompose()
    {

        // Nothing to draw before RefreshStoneList has run.
        if (stoneList == null)
            return;

        zenrelin.Compose item = null;
        Transform gemGb = GetTrans(GetTrans("items"), "gem");
        //万一玩的太快，数据还不一样,要把小于的变为最后一个
        if (m_selectIndex >= stoneList.Count && stoneList.Count > 0)
        {
            m_selectIndex = stoneList.Count - 1;
        }

        if (m_selectIndex < stoneList.Count)
        {
            int ItemId = stoneList[m_selectIndex];
            item = (zenrelin.Compose)GameRoot.GetGameSystem<ResourceSys>().
              GetEntry<zenrelin.ResComposeList>(ItemId);

            zenrelin.ResItem itemRes = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().
               GetEntry<zenrelin.ResItemsList>(ItemId);
            Transform gemsView = GetTrans("GemsView");
            Transform lastStoneObj = TortaDorUITools.GetActiveChildTrans(gemsView, "packItem_" + m_selectIndex);
            // Sets the marker that RefreshStoneList cleared on every cell.
            SetActive(GetTrans(lastStoneObj, "chose"), true);


            SetActive(GetTrans(gemGb, "icon"), true);
            SetActive(GetTrans(gemGb, "frame"), true);
            SetActive(GetTrans(gemGb, "quality"), true);
            SetQulity(GetTrans(gemGb, "quality"), itemRes.quality);
            SetSprite(GetTrans(gemGb, "icon"), itemRes.icon);
            SetActive(GetTrans(gemGb, "label"), true);
            SetActive(GetTrans(gemGb, "gem_name"), true);
            SetLabel(GetTrans(gemGb, "gem_name"), WindowRoot.GetqulityColor(itemRes.quality) + itemRes.name);
            //碎片的数量  
            TortaDorUITools.SetLabel(GetTrans(gemGb, "label"), (PackSys.CreateInstance().GetItemByID(itemRes.ID).num).ToString());
            // Font, position and colour are set in both branches because each branch changes them.
            // Otherwise the 26-point placeholder style would linger on a real count.
            UILabel label = GetTrans(gemGb, "label").GetComponent<UILabel>(); ;
            label.fontSize = 12;
            label.transform.localPosition = new Vector3(10, -10, 0);
            label.color = new Color(1, 1, 1);
            // Under the Russian locale the label is widened to 64.
            if (LocalSys.Instance.IsRussia())
            {
                label.SetDimensions(64, label.height);
            }

            SetClickable(gemGb, false);
            CheckGemIsCanShow(gemGb, itemRes, true);//默认碎片达到合成条件时
            //碎片类型的tips
            Transform sTrans = GetTrans(gemGb, "frame");
            InitToolShowItem(sTrans, itemRes);   //初始化tips
            SetActive(GetTrans(gemGb, "redPoint"), SnatchSys.Instance.CheckItemCanCompose(ItemId));

            SetActive(GetTrans(GetTrans("mixbtn"), "redPoint"), SnatchSys.Instance.CheckItemCanCompose(ItemId));
        }
        else
        {
            SetActive(GetTrans(gemGb, "frame"), true);
            SetActive(GetTrans(gemGb, "quality"), false);
            SetActive(GetTrans(gemGb, "icon"), false);
            SetActive(GetTrans(gemGb, "label"), true);
            SetActive(GetTrans(gemGb, "gem_name"), false);
            TortaDorUITools.SetLabel(GetTrans(gemGb, "label"), TextData.GetText(400295));
            UILabel label = GetTrans(gemGb, "label").GetComponent<UILabel>(); ;
            label.fontSize = 26;
            label.transform.localPosition = new Vector3(0, 0, 0);
            label.color = new Color(1, 1, 1);
            if (LocalSys.Instance.IsRussia())
            {
                label.SetDimensions(64, label.height);
            }
            SetClickable(gemGb, false);
            InitToolShowItem(GetTrans(gemGb, "frame"));   //初始化tips
            // A fresh Compose takes the place of the missing table row, so the slot loop below
            // reads this object's cost list instead of a null item.
            item = new zenrelin.Compose();
        }



        Transform suipian = null;
        //默认把碎片都隐藏
        for (int i = 0; i < 6; i++)
        {
            suipian = GetTrans("suipian" + (i + 1));
            SetActive(GetTrans(suipian, "quality"), false);
            SetActive(GetTrans(suipian, "icon"), false);
            SetActive(GetTrans(suipian, "label"), false);
            SetClickable(suipian, false);
            SetActive(suipian, false);

        }
        for (int i = 0; i < item.cost.Count; i++)
        {
            // Row by cost count. For example, 2 costs use row 0, which places cost 0 in slot 1 and
            // cost 1 in slot 4.
            int index = GENList[(item.cost.Count - 2), i];
            suipian = GetTrans("suipian" + index);
            SetActive(suipian, true);
            zenrelin.ResItem chipsItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().
            GetEntry<zenrelin.ResItemsList>(item.cost[i].id);
            // An owned fragment shows icon, quality and count. A missing one hides the icon, shows
            // red text and becomes clickable.
            if (PackSys.CreateInstance().GetItemByID(item.cost[i].id).num > 0)
            {
                SetActive(GetTrans(suipian, "icon"), true);
                SetActive(GetTrans(suipian, "quality"), true);
                SetItemQulity(GetTrans(suipian, "quality"), chipsItem);
                SetSprite(GetTrans(suipian, "icon"), chipsItem.icon);
                SetActive(GetTrans(suipian, "label"), true);
                TortaDorUITools.SetLabel(GetTrans(suipian, "label"), (PackSys.CreateInstance().GetItemByID(item.cost[i].id).num).ToString());
                UILabel label = GetTrans(suipian, "label").GetComponent<UILabel>(); ;
                label.fontSize = 22;
                label.transform.localPosition = new Vector3(12, -18, 0);
                label.maxLineCount = 10;
                label.color = new Color32(255, 225, 173, 255);
                if (LocalSys.Instance.IsRussia())
                {
                    label.SetDimensions(64, label.height);
                }
                SetGemColor(GetTrans(suipian, "icon"), chipsItem.color, chipsItem);
                SetClickable(suipian, false);
                CheckGemIsCanShow(suipian, chipsItem, true);//默认碎片达到合成条件时
                InitToolShowItem(GetTrans(suipian, "frame"), chipsItem);   //初始化tips
            }
            else
            {
                SetActive(GetTrans(suipian, "icon"), false);
                SetActive(GetTrans(suipian, "quality"), false);
                SetQulity(GetTrans(suipian, "quality"), chipsItem.quality);
                SetSprite(GetTrans(suipian, "icon"), chipsItem.icon);
                SetActive(GetTrans(suipian, "label"), true);
                TortaDorUITools.SetLabel(GetTrans(suipian, "label"), TextData.GetText(400296));
                UILabel label = GetTrans(suipian, "label").GetComponent<UILabel>(); ;
                label.fontSize = 20;
                label.maxLineCount = 2;
                label.transform.localPosition = new Vector3(0, 0, 0);
                label.color = new Color(1f, 0, 0);
                if (LocalSys.Instance.IsRussia())
                {
                    label.SetDimensions(64, label.height);
                }
                // Only missing fragments are clickable. They lead to the "suipian" branch of
                // HandleWidgetClick.
                SetClickable(suipian, true);
                SetActive(GetTrans(suipian, "fx_root"), false);
                InitToolShowItem(GetTrans(suipian, "frame"));   //初始化tips

            }

            // Cleared here and switched on only by PlayFx after a successful compose.
            SetActive(GetTrans(suipian, "fx_friday"), false);
        }
    }

    /// <summary>
    /// Shows the snatch combat value, the three hero slots of team list key 12, the change-team
    /// hint, and then the weapons.
    /// </summary>
    void RefreshFight()
    {
        List<int> teamTes = new List<int>();
        SetLabel(GetTrans(GetTrans("zdl"), "value"), CombatValue.GetCurrentTotalSnatchCombat());
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(12))
        {
            teamTes = CCardSys.Instance.m_cardTeamList[12];
        }

        Transform card_root = GetTrans("card_root");
        for (int i = 1; i < 4; i++)
        {
            Transform cardI = GetTrans(card_root, "hero" + i);
            // Slot i (1 to 3) shows teamTes[i-1] when the team is long enough. Otherwise it shows
            // card 0.
            if (teamTes.Count >= i)
            {
                InitCard(cardI, teamTes[i - 1], i, 15);
            }
            else
            {
                InitCard(cardI, 0, i, 1);
            }

        }
        card_root = GetTrans("card_team_root");
        // The hint switches the red dot and the caption text. Its effect object appears only when
        // the language is ZN.
        if (NeedTipChangeCard())
        {
            SetActive(GetTrans(card_root, "redpot"), true);
            SetLabel(GetTrans(card_root, "card_tittle"), TextData.GetText(1528));
            LangEnum type = MultilingualSys.Instance.GetLang();
            if (type == LangEnum.ZN)
            {
                SetActive(GetTrans(card_root, "fx_genghao_ui"), true);
            }
            else
            {
                SetActive(GetTrans(card_root, "fx_genghao_ui"), false);
            }
        }
        else
        {
            SetActive(GetTrans(card_root, "redpot"), false);
            SetLabel(GetTrans(card_root, "card_tittle"), TextData.GetText(1527));
            SetActive(GetTrans(card_root, "fx_genghao_ui"), false);
        }
        RefreshWeapon();
    }

    /// <summary>
    /// Shows the owned count of item 100160, PowerNum out of 100, and the new-record icon.
    /// </summary>
    void RefreshOther()
    {
        SetLabel(GetTrans(GetTrans("mianzhan"), "label"), PackSys.CreateInstance().GetItemByID(100160).num);
        SetLabel(GetTrans(GetTrans("lilian"), "label"), SnatchSys.Instance.PowerNum + "/100");
        SetActive(GetTrans(GetTrans("recordbtn"), "ico_new"), SnatchSys.Instance.HasRecord());
    }
    /// <summary>
    /// Draws the main and secondary weapons of the Snatch swap set. The secondary slot shows a lock
    /// with the unlock level when it cannot be worn yet. SetWeaponLevel runs for both slots whether
    /// or not an item is equipped.
    /// </summary>
    void RefreshWeapon()
    {
        Transform mainTrans = GetTrans("weapon1");
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        EquipData equipData = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Snatch);
        if (EquipSys.CheckEquipAvailable(equipData))
        {
            SetActive(GetTrans(mainTrans, "icon"), true);
            SetSprite(GetTrans(mainTrans, "icon"), equipData.m_tableData.icon);
            SetActive(GetTrans(mainTrans, "frame"), true);
            SetQulity(GetTrans(mainTrans, "frame"), equipData.m_tableData.quality);
            SetActive(GetTrans(mainTrans, "no_equip"), false);
        }
        else
        {
            SetActive(GetTrans(mainTrans, "icon"), false);
            SetActive(GetTrans(mainTrans, "frame"), false);
            SetActive(GetTrans(mainTrans, "no_equip"), true);
        }
        SetWeaponLevel(equipData, mainTrans);

        Transform secondardTrans = GetTrans("weapon2");
        EquipData secondWeaponData = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Snatch);
        if (EquipSys.CheckCanWearSecondaryWeapon())
        {
            SetActive(GetTrans(secondardTrans, "lock"), false);
            if (EquipSys.CheckEquipAvailable(secondWeaponData))
            {
                SetActive(GetTrans(secondardTrans, "no_equip"), false);
                SetActive(GetTrans(secondardTrans, "icon"), true);
                SetActive(GetTrans(secondardTrans, "frame"), true);
                SetSprite(GetTrans(secondardTrans, "icon"), secondWeaponData.m_tableData.icon);
                SetQulity(GetTrans(secondardTrans, "frame"), secondWeaponData.m_tableData.quality);
            }
            else
            {
                SetActive(GetTrans(secondardTrans, "icon"), false);
                SetActive(GetTrans(secondardTrans, "frame"), false);
                SetActive(GetTrans(secondardTrans, "no_equip"), true);
            }
        }
        else
        {
            SetActive(GetTrans(secondardTrans, "lock"), true);
            SetLabel(GetTrans(secondardTrans, "lock_level"),
                "lv" + OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon));

            SetActive(GetTrans(secondardTrans, "icon"), false);
            SetActive(GetTrans(secondardTrans, "frame"), false);
            SetActive(GetTrans(secondardTrans, "no_equip"), false);
        }
        SetWeaponLevel(secondWeaponData, secondardTrans);

        SetActive(GetTrans(secondardTrans, "fx_genghao_ui"), false);
    }
    /// <summary>
    /// Runs each second. While AvoidTime is positive the time label shows the remaining time,
    /// otherwise it is emptied. The scroll arrows change only when CurArrow changes: 0 shows both,
    /// 1 only arrow2, 2 only arrow1, 3 neither.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        if (SnatchSys.Instance.AvoidTime > 0)
        {
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label"), false);
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"), true);
            SetLabel(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"),
                TortaDorTools.AssembleStr(TextData.GetText(100723), SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.AvoidTime)));
        }
        else
        {
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label"), true);
            SetActive(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"), true);
            SetLabel(GetTrans(GetTrans("mianzhanbtn"), "label_mianzhan"),"");
        }

        SetLabel(GetTrans(GetTrans(GetTrans("leftAnchor"), "menu"), "tips"), TextData.GetText(600025));
        //每秒刷新额左右拉的箭头
        if (lastCurState != (m_draggableCamera as TortaDorDraggableCamraNumRow).CurArrow)
        {
            lastCurState = (m_draggableCamera as TortaDorDraggableCamraNumRow).CurArrow;
            switch (lastCurState)
            {
                case 0:
                    {
                        SetActive(GetTrans("arrow1"), true);
                        SetActive(GetTrans("arrow2"), true);
                        break;
                    }
                case 1:
                    {
                        SetActive(GetTrans("arrow1"), false);
                        SetActive(GetTrans("arrow2"), true);
                        break;
                    }
                case 2:
                    {
                        SetActive(GetTrans("arrow1"), true);
                        SetActive(GetTrans("arrow2"), false);
                        break;
                    }
                case 3:
                    {
                        SetActive(GetTrans("arrow1"), false);
                        SetActive(GetTrans("arrow2"), false);
                        break;
                    }
            }
        }
    }

    private Vector3 m_CamePosition = Vector3.zero;

    /// <summary>
    /// All clicks are ignored while a compose result plays. After the switch, any name containing
    /// "suipian" is also handled as a fragment-slot click.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (m_isCanTouch == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string strKey = gb.name;
        switch (gb.name)
        {
            case "recordbtn":
                SnatchSys.Instance.SetState(true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_sec_ui_window, true, 0);
                break;
            case "mianzhanbtn":
                // Refused when adding constant 800027 times 3600 to AvoidTime would pass constant
                // 800028 times 3600. For example, with 8 and 24 and AvoidTime 61200, the sum is
                // 90000, which is above 86400, so only the tip shows.
                if (SnatchSys.Instance.AvoidTime + 3600 * ((int)ConstantsData.GetValue(800027)) >
                    ((int)ConstantsData.GetValue(800028)) * 3600)
                {
                    WindowRoot.ShowTips(TextData.GetText(100702, ((int)ConstantsData.GetValue(800028)).ToString()));
                    return;
                }
                else
                {
                    // Choice 0 needs item 100030 at or above constant 800109, and any other choice
                    // needs at least one item 100160. BuyAvoidTime gets the matching mode, and on
                    // completion the tips window closes and the counts are redrawn.
                    System.Action<int> itemHandleAct = (int itemIndex) =>
                    {

                        if (itemIndex == 0)
                        {
                            if (PackSys.CreateInstance().GetItemByID(100030).num < (int)ConstantsData.GetValue(800109))
                            {
                                WindowRoot.ShowTips(TextData.GetText(61003));
                                return;
                            }
                            SnatchSys.Instance.BuyAvoidTime(() =>
                            {
                                TortaDorWindowMgr.Instance.
                                  SetWindowStatus(TortaDorWindowEnum.qiangduo_tips_ui_window, false, 0);
                                RefreshOther();
                            }, 0);
                        }
                        else
                        {
                            if (PackSys.CreateInstance().GetItemByID(100160).num < 1)
                            {
                                WindowRoot.ShowTips(TextData.GetText(61003));
                                return;
                            }
                            SnatchSys.Instance.BuyAvoidTime(() =>
                            {
                                TortaDorWindowMgr.Instance.
                                  SetWindowStatus(TortaDorWindowEnum.qiangduo_tips_ui_window, false, 0);
                                RefreshOther();
                            }, 1);
                        }
                    };
                    // Set before the tips window opens, so its confirm button finds this callback.
                    SntachBuyTipsWindow.OkCallBack = itemHandleAct;
                    TortaDorWindowMgr.Instance.
                        SetWindowStatus(TortaDorWindowEnum.qiangduo_tips_ui_window, true, 0);
                }



                break;

            case "weapon2":
                if (EquipSys.CheckCanWearSecondaryWeapon())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
                }

                break;
            case "weapon1":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true);
                break;
            // Hides the compose effect. When a card selection is possible, the select window opens
            // with 12 and HandleAfterSelectCards as its OK action. Otherwise the fight panel is
            // refreshed at once.
            case "hero1":
            case "hero2":
            case "hero3":
            case "team_btn":
                SetActive(GetTrans("fx_baoshixitong_hecheng"), false);
                if (CCardSys.Instance.CheckCanSelectCard() == true)
                {
                    HandleCardSelectWindow.m_okBtnFunc = HandleAfterSelectCards;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 12);
                }
                else
                {
                    HandleAfterSelectCards();
                }
                break;
            case "yeqian2":
                {
                    if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.BaoShi))
                    {
                        ChangeYeQian(SnatchComposeType.GemStone);
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(100517,OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.BaoShi).ToString()));
                        return;
                    }
                   break;
                }
            case "yeqian1":
                ChangeYeQian(SnatchComposeType.StrongStone);
                break;
            case "yeqian3":
                ChangeYeQian(SnatchComposeType.RideEquip);
                break;
            case "mixbtn":

                // Guards the index into stoneList for an empty or shrunk list.
                if (m_selectIndex >= stoneList.Count)
                    return;


                zenrelin.Compose item = (zenrelin.Compose)GameRoot.GetGameSystem<ResourceSys>().
               GetEntry<zenrelin.ResComposeList>(stoneList[m_selectIndex]);


                // Every cost must be at or above its required count.
                bool suipiaEnought = true;
                for (int i = 0; i < item.cost.Count; i++)
                {
                    if (PackSys.CreateInstance().GetItemByID(item.cost[i].id).num < item.cost[i].num)
                    {
                        suipiaEnought = false;
                        break;
                    }
                }
                if (suipiaEnought)
                {
                    // Asks for as many composes as the scarcest fragment allows. For example,
                    // owning 3 of one cost and 2 of another requests 2.
                    int leastFragmentNum = int.MaxValue;
                    for (int i = 0; i < item.cost.Count; i++)
                    {
                        if (leastFragmentNum > PackSys.CreateInstance().GetItemByID(item.cost[i].id).num)
                        {
                            leastFragmentNum = PackSys.CreateInstance().GetItemByID(item.cost[i].id).num;
                        }
                    }

                    tortador.CSPackageBody pb = new tortador.CSPackageBody();
                    pb.autoBagComposeReq = new tortador.CSBagAutoComposeReq();
                    pb.autoBagComposeReq.id = stoneList[m_selectIndex];
                    pb.autoBagComposeReq.num = leastFragmentNum;
                    pb.autoBagComposeReq.source = 149;
                    WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_BAG_AUTO_COMPOSE,
                        pb,
                        (tortador.SCPackage msg) =>
                        {
                            // On the response, the mask and the gray button block input, and the
                            // window and the drag camera both stop taking touches.
                            // DelayButtonCliable lifts all of that after 1.5 seconds.
                            SetActive(GetTrans("ComposeMask"), true);
                            SetGray(GetTrans("mixbtn"), true);
                         
                            (m_draggableCamera as TortaDorDraggableCamraNumRow).m_isCanTouch = false;
                            m_isCanTouch = false;
                            // Any exception from the lookup, timer or event is caught and dropped,
                            // so the effect, sound and unlocking coroutine below still run.
                            try {
                              zenrelin.ResItem itemItem =  (zenrelin.ResItem)ResourceSys.
                                    Instance.GetEntry<zenrelin.ResItemsList>(stoneList[m_selectIndex]);
                                if (itemItem != null)
                                {

                                    // The drop animation starts 0.7 seconds later with the item
                                    // and the requested count.
                                    TimerSys.Instance.AddTimerEventByLeftTime(()=>{
                                        PlayTips(itemItem, leastFragmentNum);
                                    }, 0.7f);
                                }

                                GameRoot.GetGameSystem<EventSys>().AddEvent(
                                EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SnatchOpenFun, SnatchSys.Instance.NeedRedPoint());
                            } catch (Exception) {
                            }
                           
                            PlayFx();
                            PlayUISound(EnumUISounds.UI_Synthesis_Fragment_1);
                            StartCoroutine(DelayButtonCliable());

                            EventSys.Instance.AddEventNow(EEventType.RideSys_RefreshEquip);
                        }, null, true, false);

                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(61003));
                }
                break;
            case "arrow1":
                (m_draggableCamera as TortaDorDraggableCamraNumRow).CenterOnChild(-1);
                break;
            case "arrow2":
                (m_draggableCamera as TortaDorDraggableCamraNumRow).CenterOnChild(1);
                break;
            case "help":
                // Title, content and alignment are static fields, so they are set before the help
                // window opens.
                HandleHelpInfoWindow.m_title = TextData.GetText(100730);
                HandleHelpInfoWindow.m_content = TextData.GetText(100729);
                HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
                break;
            case "swapweapon_btn":
                OnSwapWeaponClicked();
                break;
            case "add_lilian_btn":
                HandleBuyJingLi();
                break;
            case "back_btn":
                {
                    EventSys.Instance.AddEventNow(EEventType.RideSys_RefreshEquip);
                }
                break;
        }

        // Fragment slot click. The slot number follows the 7-character "suipian" prefix and is
        // mapped back to a cost index through the GENList row. For example, with 3 costs slot 5
        // gives index 2. With 2 costs slot 6 is not found, so index stays 6, which fails the range
        // check and returns.
        int index = 0;
        if (strKey.Contains("suipian"))
        {
            if (!int.TryParse(strKey.Substring(7), out index))
                return;

            //用的碎片点击的是
            if (m_selectIndex >= stoneList.Count)
                return;
            //判断如果进来的是已经合成完毕去合成，就返回
            SnatchSys.Instance.SetState(false);
            zenrelin.Compose item = (zenrelin.Compose)GameRoot.GetGameSystem<ResourceSys>().
              GetEntry<zenrelin.ResComposeList>(stoneList[m_selectIndex]);
            for (int i = 0; i < 6; i++)
            {
                if (index == GENList[(item.cost.Count - 2), i])
                {
                    index = i;
                    break;
                }
            }
            if (index >= item.cost.Count)
                return;
            // A fragment already held in the required amount opens nothing.
            if (PackSys.CreateInstance().GetItemByID(item.cost[index].id).num >= item.cost[index].num)
            {
                return;
            }
            SnatchSys.Instance.RefreshEnemysInfo(item.cost[index].id, delegate () { 
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_sec_ui_window, true, 1); }, 0);

        }



    }
    /// <summary>
    /// Fragment id set from outside before opening. InitWindowDetail reads it once to pick tab and
    /// target, then clears it.
    /// </summary>
    public static int OpenGemPatchs = 0;
    public void HandleBuyJingLi()
    {
        // Sends the request with no callback, so nothing on this window is redrawn here.
        SnatchSys.Instance.ReqBuyJingLi(null);
    }
    /// <summary>
    /// A new tab differs from m_lastSelectStoneType, so RefreshStoneList rebuilds even with false.
    /// The index goes back to the first cell.
    /// </summary>
    void ChangeYeQian(SnatchComposeType type)
    {
        m_selectStoneType = type;
        m_selectIndex = 0;
        RefreshStoneList(false);
        RefreshCompose();
    }
    void PlayTips(zenrelin.ResItem item, int num)
    {
        // The animation is placed under the "dropTips" object.
        PlayDropItemAnim(GetTrans("dropTips"), item, num);
    }
    void OnSwapWeaponClicked()
    {
        EquipSys.Instance.SwapWeapon(WeaponSwapType.Snatch);
    }
    /// <summary>
    /// After 1.5 seconds it restores touch on the window and the camera, ungrays the button and
    /// hides the mask. It then forces a list rebuild, so counts and red points show the
    /// post-compose inventory.
    /// </summary>
    IEnumerator DelayButtonCliable()
    {
        yield return new WaitForSeconds(1.5f);//延迟1.5秒点击按钮
        m_isCanTouch = true;
        (m_draggableCamera as TortaDorDraggableCamraNumRow).m_isCanTouch = true;
        SetGray(GetTrans("mixbtn"), false);
        SetActive(GetTrans("ComposeMask"), false);
        PlayUISound(EnumUISounds.UI_Synthesis_Equipment);
        RefreshStoneList(true);
        RefreshCompose();
        
    }

    /// <summary>
    /// Switches on the per-slot effect for each used slot and restarts the full-screen effect by
    /// toggling it off and on. The string-based stop and start keep only the newest DelayCloseFx,
    /// which hides the effect 3 seconds after the last compose.
    /// </summary>
    void PlayFx()
    {
        zenrelin.Compose item = null;
        if (m_selectIndex < stoneList.Count)
        {
            int ItemId = stoneList[m_selectIndex];
            item = (zenrelin.Compose)GameRoot.GetGameSystem<ResourceSys>().
              GetEntry<zenrelin.ResComposeList>(ItemId);
        }
        else
        {
            item = new zenrelin.Compose();

        }
        Transform suipian = null;
        for (int i = 0; i < item.cost.Count; i++)
        {
            int index = GENList[(item.cost.Count - 2), i];
            suipian = GetTrans("suipian" + index);
            SetActive(GetTrans(suipian, "fx_friday"), true);

        }
        SetActive(GetTrans("fx_baoshixitong_hecheng"), false);
        SetActive(GetTrans("fx_baoshixitong_hecheng"), true);
        this.StopCoroutine("DelayCloseFx");
        this.StartCoroutine("DelayCloseFx");
    }
    IEnumerator DelayCloseFx()
    {
        yield return new WaitForSeconds(3f);
        SetActive(GetTrans("fx_baoshixitong_hecheng"), false);      
    }

    #region 宝石页面不用隐藏方案
    /// <summary>
    /// Closes the card select window with state 7, then redraws the team and weapons.
    /// </summary>
    void HandleAfterSelectCards()
    {
        //关闭选择界面
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false, 7);
        //刷新card界面
        RefreshFight();
    }

    #endregion

    #region 以前的方案
    /// <summary>
    /// Selects by list position and redraws the compose panel.
    /// </summary>
    void HandleStone(int id)
    {
        m_selectIndex = id;
        RefreshCompose();
    }

    /// <summary>
    /// When the pack check on m_selectIndex fails, a tip is shown. Otherwise a text is logged, the
    /// list refreshed and the first entry selected.
    /// </summary>
    void HandleCompse()
    {
        if (!PackSys.CreateInstance().CheckCanCombain(m_selectIndex))
        {
            WindowRoot.ShowTips(TextData.GetText(1772));
            return;
        }

        Debug.Log(TextData.GetText(400297));
        //刷新下列表，是不是多了一个材料
        RefreshStoneList();
        m_selectIndex = 0;
        RefreshCompose();
    }
    #endregion

    /// <summary>
    /// Returns false in every case.
    /// </summary>
    bool NeedTipChangeWeapon()
    {
        return false;
    }

    /// <summary>
    /// Never hints at or above the level of constant 190023. Below it, the expected team size is 3,
    /// 2, 1 or 0, checked from the highest level threshold down. The hint shows when enabled cards
    /// outnumber the current team 12 members and the expected size is also larger. For example,
    /// expected 3, team 2 and 5 cards gives true.
    /// </summary>
    bool NeedTipChangeCard()
    {
        if (CAccMgr.Instance.Level >= ConstantsData.GetValue(190023))
        {
            return false;
        }

        int teamCountShouldBe = 0;
        int teamCountNow = 0;
        int cardCount = 0;
        if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv))
        {
            teamCountShouldBe = 3;
        }
        else if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv))
        {
            teamCountShouldBe = 2;
        }
        else if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv))
        {
            teamCountShouldBe = 1;

        }

        if (CCardSys.Instance.m_cardTeamList.ContainsKey(12))
        {
            teamCountNow = CCardSys.Instance.m_cardTeamList[12].Count;
        }

        cardCount = CCardSys.Instance.GetEnableCardList(0, false).Count;
        if (cardCount > teamCountNow && teamCountShouldBe > teamCountNow)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Closing with state 1 clears the remembered tab first. The current time is turned into
    /// seconds after midnight. From 10 seconds before the reset time onward, a buff request is
    /// sent: with a reset of 18000 that means from 17991 to midnight. An open PVP main window is
    /// told to refresh with argument 2.
    /// </summary>
    protected override void HandleBackBtn()
    {
        InitWindow(false, 1);
        
      System.DateTime date = GameRoot.GetGameSystem<TimerSys>().GetCurrentDate();
      int now = date.Hour * 3600 + date.Minute * 60 + date.Second;
      int time = (int)ConstantsData.GetValue(80018); // 每天重置时间
      
      if (now > time - 10) {
        GameRoot.GetGameSystem<CTagMatchSys>().sendTagMatchTodayBuffReq();
      }

      if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pvp_main_ui_window)) {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshPVPCardAndWeapon, 2);
      }
      
    }


}
