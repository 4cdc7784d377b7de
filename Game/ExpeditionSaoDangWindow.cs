/// <summary>
/// Shows the results of an expedition sweep as a vertical scroll list: one title row per swept
/// stage, each followed by up to three rows of six drop icons, then a final row that carries the
/// success effect. InitWindowDetail reads the sweep data from ExpeditionSys and adds VIP award
/// counts into each stage's items. It then builds the row plan in m_getList and the per-stage row
/// counts in m_bHaveCustomList. The scroll view fills each row through itemShow_result and
/// itemShow_custom, which walk their own counters rather than the cell index, so rows must be built
/// in list order. With more than one stage, ScrollActionShow steps the drag camera down row by row
/// while input is blocked, and a close click during that run makes the remaining steps jump without
/// waits.
/// </summary>
public class ExpeditionSaoDangWindow : WindowRoot
{
    private UnityEngine.GameObject m_saoDangResultItem;
    private UnityEngine.GameObject m_saoDangCustomItem;
    private UnityEngine.GameObject m_saoDangSpecialItem;
    private UIDraggableCamera m_draggableCamera;
    /// <summary>
    /// The y value, 90, is used as the height of a title row: PlayAnimation moves the camera by it
    /// plus 3 for every title row, and both row templates are built with this size.
    /// </summary>
    private UnityEngine.Vector2 m_infoScrollViewScale = new UnityEngine.Vector2(0f, 90f);
    /// <summary>
    /// The y value, 87, is the height of one drop row. PlayAnimation multiplies it by a stage's row
    /// count, and itemShow_custom adds it to the stage's title background for every drop row
    /// filled.
    /// </summary>
    private UnityEngine.Vector2 m_infoScrollViewScale1 = new UnityEngine.Vector2(0f, 87f);
    private UnityEngine.Vector2 m_infoScrollViewScale2 = new UnityEngine.Vector2(0f, 87f);
    /// <summary>
    /// Row templates handed to the scroll view: position 0 is the title row filled by
    /// itemShow_result and position 1 the drop row filled by itemShow_custom.
    /// </summary>
    private System.Collections.Generic.List<CScrollConstruct> m_cscList = new System.Collections.Generic.List<CScrollConstruct>();
    private float SCROLLVIEWHEIGHT = 466.9f;
    /// <summary>
    /// Per stage, the number of drop rows it takes: 0 with no items other than id 100000, otherwise
    /// 1 for up to 6 such items, 2 for up to 12 and 3 for up to 18.
    /// </summary>
    private System.Collections.Generic.List<int> m_bHaveCustomList = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Per stage, drop rows not yet filled. It starts equal to m_bHaveCustomList and
    /// itemShow_custom counts it down, moving on to the next stage once it reaches 0.
    /// </summary>
    private System.Collections.Generic.List<int> m_bHaveCustomSubList = new System.Collections.Generic.List<int>();
    //是否下面显示分隔线
    private System.Collections.Generic.List<bool> m_bShowLineList = new System.Collections.Generic.List<bool>();
    /// <summary>
    /// Next row itemShow_result will fill: values 0 to m_curSaoDangTimes - 1 are stage rows, and
    /// m_curSaoDangTimes is the closing effect row.
    /// </summary>
    private int showTitleResultIndex = 0;
    /// <summary>
    /// Stage whose drop rows itemShow_custom fills next; stages with no drop rows are stepped over.
    /// </summary>
    private int showCustomResultIndex = 0;
    private int showSpecialResultIndex = 0;
    /// <summary>
    /// True while ScrollActionShow runs; a close click then speeds the run up instead of closing
    /// the window.
    /// </summary>
    private bool m_isInSaoDang = false;
    private bool m_isRetreat = false;
    private bool m_isAnimationOver = false;
    public float m_scrollHeight = 0f;
    /// <summary>
    /// Set by a close click during the run. PlayAnimation then sums camera steps in m_totalMoveDis
    /// instead of tweening each one, and ScrollActionShow skips its per-stage waits.
    /// </summary>
    private bool m_isNeedPlayNow = false;
    private bool m_NeedShowLevelUp = false;
    private System.Collections.Generic.List<tortador.ExpeditionSweep> m_saoDangData = new System.Collections.Generic.List<tortador.ExpeditionSweep>();
    private UnityEngine.Vector3 m_lastDragcameraPos = UnityEngine.Vector3.zero;

    //扫荡次数
    public int m_curSaoDangTimes = 1;

    private bool isNetTest = true;
    public int index = 0;
    /// <summary>
    /// Drop slots filled in this build; their BoxColliders are switched on only once the rows have
    /// finished showing, or at once for a single stage.
    /// </summary>
    public System.Collections.Generic.List<UnityEngine.Transform> m_needToolTipTouchTransList = new System.Collections.Generic.List<UnityEngine.Transform>();
    private TortaDorScollView m_scrollView;
    /// <summary>
    /// Multiplier read from the Lua ActivityData system on each open; drop rows show it on their
    /// seal when it is above 1.
    /// </summary>
    int multTime = 1;
    /// <summary>
    /// Row plan handed to the scroll view. Each stage adds one title entry and, if it has drops,
    /// one drop entry whose second argument equals its row count. One more title entry closes the
    /// list.
    /// </summary>
    private System.Collections.Generic.List<CScrollGet> m_getList = new System.Collections.Generic.List<CScrollGet>();

    int m_itemTargetNum = 0;
    int m_wantItemID = 0;
    /// <summary>
    /// Camera distance summed in fast mode and applied in one tween when the closing row is
    /// reached; reset on each open.
    /// </summary>
    float m_totalMoveDis = 0;
    public override void InitWindow(bool open = true, int state = 0)
    {
        // InitCamera runs before the base InitWindow and on close as well, since it receives the
        // same open flag.
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            // Everything built for a sweep is rebuilt here on each open; closing skips it.
            InitWindowDetail();
        }

    }
    public override void CloseWindowDelayProcess()
    {
        // The inner child named scroll_view_root under the outer one holds the built rows; each of
        // them is deactivated once the window has closed.
        UnityEngine.Transform scrollViewRoot = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < scrollViewRoot.childCount; i++)
        {

            UnityEngine.Transform itemActiveRoot = scrollViewRoot.GetChild(i);
            SetActive(itemActiveRoot, false);

        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Both prefabs are loaded once when the window is created, and the templates made from
        // them are reused on every open.
        m_saoDangResultItem = (UnityEngine.GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_title_item1", RessStorgeType.RST_Never);
        m_saoDangCustomItem = (UnityEngine.GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_custom_item", RessStorgeType.RST_Never);
        CScrollConstruct cscSaoDangResultItem = new CScrollConstruct(m_saoDangResultItem, m_infoScrollViewScale, 1, itemShow_result);
        CScrollConstruct cscSaoDangCustomItem = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, itemShow_custom);
        // The first argument of m_getList entries, 0 for title rows and 1 for drop rows, lines up
        // with this order.
        m_cscList.Clear();
        m_cscList.Add(cscSaoDangResultItem);
        m_cscList.Add(cscSaoDangCustomItem);
    }
    /// <summary>
    /// Grows both background sprites of a title row by addHeight, starting from sprite1's current
    /// height and giving both sprite1's width. The height is truncated to int, so 80 plus 87 gives
    /// 167.
    /// </summary>
    public void ResetBGSpriteSize(UnityEngine.Transform trans, float addHeight)
    {
        UnityEngine.Transform bgRoot1 = GetTrans(trans, "bg_root1");
        UnityEngine.Transform bgRoot2 = GetTrans(trans, "bg_root2");
        UISprite sprite1 = bgRoot1.GetComponent<UISprite>();
        UISprite sprite2 = bgRoot2.GetComponent<UISprite>();
        int xSize = (int)sprite1.localSize.x;
        int ySize = (int)(sprite1.localSize.y + addHeight);
        sprite1.SetDimensions(xSize, ySize);
        sprite2.SetDimensions(xSize, ySize);
    }
    /// <summary>
    /// Sets both background sprites to originalHeight with sprite1's width. itemShow_result calls
    /// it with 80 before that stage's drop rows add 87 each, so a stage with two drop rows ends at
    /// 254.
    /// </summary>
    public void ResetBGSpriteSizeOriginal(UnityEngine.Transform trans, float originalHeight)
    {
        UnityEngine.Transform bgRoot1 = GetTrans(trans, "bg_root1");
        UnityEngine.Transform bgRoot2 = GetTrans(trans, "bg_root2");
        UISprite sprite1 = bgRoot1.GetComponent<UISprite>();
        UISprite sprite2 = bgRoot2.GetComponent<UISprite>();
        int xSize = (int)sprite1.localSize.x;
        int ySize = (int)(originalHeight);
        sprite1.SetDimensions(xSize, ySize);
        sprite2.SetDimensions(xSize, ySize);
    }
    /// <summary>
    /// Fills title rows in order from showTitleResultIndex, ignoring key_index and index; calls
    /// after the closing row has been filled do nothing.
    /// </summary>
    public void itemShow_result(UnityEngine.Transform trans, int key_index, int index)
    {
        if (showTitleResultIndex < m_curSaoDangTimes + 1)
        {
            if (showTitleResultIndex < m_curSaoDangTimes)
            {
                SetActive(GetTrans(trans, "root"), true);
                ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
                System.Collections.Generic.List<tortador.CSItem> itemList = m_saoDangData[showTitleResultIndex].items;
                // The name lets itemShow_custom find this row with GetTrans to grow its
                // background, so each title row must be built before its drop rows.
                trans.gameObject.name = "saodang_title_item" + showTitleResultIndex;
                if (LocalSys.Instance.IsMIRALIO)
                {
                    // The stage number shown is the start level plus the row index, so row 0 is
                    // the first stage swept. On MIRALIO the text order differs and only one text id is
                    // used.
                    SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(400078) + (showTitleResultIndex + GameRoot.GetGameSystem<ExpeditionSys>().GetCanStartLevel()));
                }
                else
                {
                    SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(400032) + (showTitleResultIndex + GameRoot.GetGameSystem<ExpeditionSys>().GetCanStartLevel()) + TextData.GetText(400078));
                }
                // The VIP block shows only when the player's VIP level reaches the level in the
                // award base for system enum 6, and then displays that level and its bonus
                // percent.
                int vipLv = VipSys.Instance.GetVipLv();
                BonusItem vipBase = VipActivityAward.CreatInstance().GetAwardBaseBySysEnum(6);
                if (vipLv < vipBase.vip)
                {
                    SetActive(GetTrans(trans, "VIP_root"), false);
                }
                else
                {
                    SetActive(GetTrans(trans, "VIP_root"), true);
                    SetLabel(GetTrans(trans, "vip_level"), TortaDorTools.AssembleStr("v", vipBase.vip.ToString()));
                    SetLabel(GetTrans(trans, "vip_plus"), TortaDorTools.AssembleStr("+", vipBase.bonusValue.ToString() + "%"));
                }
                // Each item with id 100000 writes its count to txt_gold_value. With several, the
                // last one shows; with none, the label keeps its earlier text.
                for (int i = 1; i <= itemList.Count; i++)
                {
                    if (itemList[i - 1].id == 100000)
                    {
                        SetLabel(GetTrans(trans, "txt_gold_value"), itemList[i - 1].num);
                    }
                }
                // Growth from drop rows then always starts from 80, whatever height this row had
                // before.
                ResetBGSpriteSizeOriginal(trans, 80);

                // The divider shows only under stages that have drop rows.
                if (m_bShowLineList[showTitleResultIndex])
                {
                    SetActive(GetTrans(trans, "bg_line"), true);
                }
                else
                {
                    SetActive(GetTrans(trans, "bg_line"), false);
                }
            }
            else
            {
                // Closing row: its content is hidden and the success effect is moved under it at
                // unit scale and zero offset, taking the row's layer so it draws with the list.
                trans.gameObject.name = "saodang_title_item" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                UnityEngine.Transform effTrans = GetTrans("fx_saodang_chenggong");
                effTrans.parent = trans;
                effTrans.localScale = UnityEngine.Vector3.one;
                effTrans.localPosition = new UnityEngine.Vector3(0, 0, 0);
                NGUITools.SetLayer(effTrans.gameObject, trans.gameObject.layer);
            }
            // Advanced in both the stage and closing cases, so the closing row is filled only
            // once.
            showTitleResultIndex++;
        }
    }
    /// <summary>
    /// Fills one drop row per call, choosing the stage from showCustomResultIndex and the slice
    /// from m_bHaveCustomSubList. For stages of heights 2 and 1, three calls fill stage 0 items 1
    /// to 6, stage 0 items 7 onward, then all of stage 1.
    /// </summary>
    public void itemShow_custom(UnityEngine.Transform trans, int key_index, int index)
    {
        if (showCustomResultIndex < m_curSaoDangTimes && isNetTest)
        {
            // This skips stages with no drops so the custom row is filled for the next stage that
            // has some. The bound is compared before the list entry is read, and a cell found
            // after the last stage with drops is left as it is.
            while (showCustomResultIndex < m_curSaoDangTimes && m_bHaveCustomList[showCustomResultIndex] == 0)
            {
                showCustomResultIndex++;
            }
            if (showCustomResultIndex >= m_curSaoDangTimes)
            {
                return;
            }
            //判空有的就执行下边的
            ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
            // Items other than id 100000, kept in their order; the slice positions index into this
            // filtered list.
            System.Collections.Generic.List<tortador.CSItem> itemList = m_saoDangData[showCustomResultIndex].items.FindAll(x => x.id != 100000);

            // All six slots are hidden first, so a slot left unused by a short slice stays hidden.
            for (int i = 1; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            // Next free slot, 1 to 6; slots fill from the left with no gaps.
            int existRewardIndex = 1;
            // The sub-counter picks which slice of items goes into this row. For a stage of height
            // 3, sub 3 fills from items 1 to 6, sub 2 from items 7 to 12 and sub 1 from item 13 to
            // the end. Gold (id 100000) is left out before slicing, so the items counted are non-gold.
            if (m_bHaveCustomList[showCustomResultIndex] > 0)
            {
                if (m_bHaveCustomList[showCustomResultIndex] == 3)
                {
                    if (m_bHaveCustomSubList[showCustomResultIndex] == 3)
                    {
                        for (int i = 1; i <= 6; i++)
                        {
                            if (itemList[i - 1].id != 100000)
                            {
                                // Each filled slot gets its icon, count, quality frame, tooltip
                                // and gem check, and is queued in m_needToolTipTouchTransList so
                                // its collider is enabled later.
                                zenrelin.ResItem resItem = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(itemList[i - 1].id);
                                SetActive(GetTrans(trans, "drop" + existRewardIndex), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "txt_num"), itemList[i - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + existRewardIndex), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + existRewardIndex), resItem, true, GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + existRewardIndex));
                                existRewardIndex++;
                            }
                        }
                    }
                    else if (m_bHaveCustomSubList[showCustomResultIndex] == 2)
                    {
                        for (int i = 7; i <= 12; i++)
                        {
                            if (itemList[i - 1].id != 100000)
                            {
                                zenrelin.ResItem resItem = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(itemList[i - 1].id);
                                SetActive(GetTrans(trans, "drop" + existRewardIndex), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "txt_num"), itemList[i - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + existRewardIndex), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + existRewardIndex), resItem, true, GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + existRewardIndex));
                                existRewardIndex++;
                            }
                        }
                    }
                    else if (m_bHaveCustomSubList[showCustomResultIndex] == 1)
                    {
                        // The last slice runs to the end of the list; with at most 18 items it
                        // fills at most 6 slots.
                        for (int i = 13; i <= itemList.Count; i++)
                        {
                            if (itemList[i - 1].id != 100000)
                            {
                                zenrelin.ResItem resItem = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(itemList[i - 1].id);
                                SetActive(GetTrans(trans, "drop" + existRewardIndex), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "txt_num"), itemList[i - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + existRewardIndex), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + existRewardIndex), resItem, true, GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + existRewardIndex));
                                existRewardIndex++;
                            }

                        }
                    }

                }
                else if (m_bHaveCustomList[showCustomResultIndex] == 2)
                {
                    if (m_bHaveCustomSubList[showCustomResultIndex] == 2)
                    {
                        for (int i = 1; i <= 6; i++)
                        {
                            if (itemList[i - 1].id != 100000)
                            {
                                zenrelin.ResItem resItem = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(itemList[i - 1].id);
                                SetActive(GetTrans(trans, "drop" + existRewardIndex), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "txt_num"), itemList[i - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + existRewardIndex), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + existRewardIndex), resItem, true, GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + existRewardIndex));
                                existRewardIndex++;
                            }
                        }
                    }
                    else if (m_bHaveCustomSubList[showCustomResultIndex] == 1)
                    {
                        for (int i = 7; i <= itemList.Count; i++)
                        {
                            if (itemList[i - 1].id != 100000)
                            {
                                zenrelin.ResItem resItem = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(itemList[i - 1].id);
                                SetActive(GetTrans(trans, "drop" + existRewardIndex), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "txt_num"), itemList[i - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + existRewardIndex), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + existRewardIndex), resItem, true, GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + existRewardIndex));
                                existRewardIndex++;
                            }

                        }
                    }
                }
                else if (m_bHaveCustomList[showCustomResultIndex] == 1)
                {
                    if (m_bHaveCustomSubList[showCustomResultIndex] == 1)
                    {
                        for (int i = 1; i <= itemList.Count; i++)
                        {
                            if (itemList[i - 1].id != 100000)
                            {
                                zenrelin.ResItem resItem = (zenrelin.ResItem)rs.GetEntry<zenrelin.ResItemsList>(itemList[i - 1].id);
                                SetActive(GetTrans(trans, "drop" + existRewardIndex), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "txt_num"), itemList[i - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + existRewardIndex), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + existRewardIndex), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + existRewardIndex), resItem, true, GetTrans(GetTrans(trans, "drop" + existRewardIndex), "drop_icon"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + existRewardIndex));
                                existRewardIndex++;
                            }
                        }
                    }

                }
                // Counted down after filling, so the name and the check below see the rows still
                // to come; 0 means this was the stage's last row.
                m_bHaveCustomSubList[showCustomResultIndex]--;

                // Named by stage and rows remaining, so a stage with 3 rows yields suffixes _2, _1
                // and _0.
                trans.gameObject.name = "saodang_custom_item_" + showCustomResultIndex + "_" + m_bHaveCustomSubList[showCustomResultIndex];
                // Each drop row grows its stage's title background by 87.
                ResetBGSpriteSize(GetTrans("saodang_title_item" + showCustomResultIndex), m_infoScrollViewScale1.y);
            }

            // Moves to the next stage once its last drop row is built.
            if (m_bHaveCustomSubList[showCustomResultIndex] == 0)
            {
                showCustomResultIndex++;
            }
            // The seal shows the multiplier only when it is above 1, for example as x2 for a
            // multiplier of 2.
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), TortaDorTools.AssembleStr("x", multTime));
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }
        }
    }
    /// <summary>
    /// Clicks are first gated by CheckBtnCanClick. During the run, a close or background click only
    /// switches on fast mode.
    /// </summary>
    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string gbn = gb.name;
        switch (gbn)
        {
            case "btn_close":
            case "btn_bg":
                {
                    if (m_isInSaoDang)
                    {
                        if (m_isNeedPlayNow == false)
                        {
                            // The running coroutine reads this flag; the close path below is not
                            // taken while the run lasts.
                            m_isNeedPlayNow = true;
                        }
                    }

                    else
                    {
                        // Closing hides the effect, posts a refresh event with no data, closes the
                        // window and clears the wanted item in CFuBenSys.
                        SetActive(GetTrans("fx_saodang_chenggong"), false);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSaoDangTicketShow, null);
                        InitWindow(false);
                        GameRoot.GetGameSystem<CFuBenSys>().restWantItemID();
                    }
                }
                break;
            case "btn_maincity":
                // The main-city button closes without posting the event or doing the reset that
                // the close button does.
                InitWindow(false);
                break;
        }
    }


    /// <summary>
    /// Runs at the end of a sweep display. It shows the effect and the main-city button, and raises
    /// a pending level-up popup once, clearing the flag so it is not raised twice.
    /// </summary>
    private void HandleBtnShow()
    {
        SetActive(GetTrans("fx_saodang_chenggong"), true);
        if (GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp == true)
        {
            CAccMgr.Instance.AddLevelUpPopWindow();
            GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp = false;
        }
        SetActive(GetTrans("btn_maincity"), true);
    }
    private void InitWindowDetail()
    {
        LuaSystemRoot luaSystemRoot = GameRoot.Instance.GetLuaSystem("ActivityData");
        // The value is cast to int, so a fractional multiplier is truncated: 1.5 gives 1.
        double time = luaSystemRoot.GetLuaDoubleData("GetMultipleByType", 5);
        multTime = (int)time;

        // Stops a run left over from an earlier open before its counters are reset below.
        base.StopAllCoroutines();
        m_lastDragcameraPos = UnityEngine.Vector3.zero;
        m_scrollHeight = 0f;
        m_isNeedPlayNow = false;
        m_totalMoveDis = 0;
        m_saoDangData = GameRoot.GetGameSystem<ExpeditionSys>().getSaoDangExpeditionList();
        // Adds each VIP award count to the stage item with the same id; VIP items with no matching
        // id are not shown on their own.
        for (int i = 0; i < m_saoDangData.Count; i++)
        {
            for (int j = 0; j < m_saoDangData[i].items.Count; j++)
            {
                for (int k = 0; k < m_saoDangData[i].vipawardItems.Count; k++)
                {
                    if (m_saoDangData[i].vipawardItems[k].id == m_saoDangData[i].items[j].id)
                    {
                        m_saoDangData[i].items[j].num += m_saoDangData[i].vipawardItems[k].num;
                    }
                }
            }
        }
        // Stage count: with max level 10 and start level 8 this is 3. m_saoDangData must hold at
        // least this many entries, because the loop below indexes it.
        m_curSaoDangTimes = ExpeditionSys.Instance.getMaxLevel() - GameRoot.GetGameSystem<ExpeditionSys>().GetCanStartLevel() + 1;
        SetActive(GetTrans("btn_maincity"), false);
        SetActive(GetTrans("fx_saodang_chenggong"), false);
        SetActive(GetTrans("btn_return"), false);
        SetActive(GetTrans("btn_retry"), false);
        if (m_scrollView == null)
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical);
        //扫荡参数初始化
        m_getList.Clear();
        showTitleResultIndex = 0;
        showCustomResultIndex = 0;
        showSpecialResultIndex = 0;
        m_bHaveCustomList.Clear();
        m_bHaveCustomSubList.Clear();
        m_needToolTipTouchTransList.Clear();
        m_bShowLineList.Clear();
        m_isRetreat = false;
        m_isAnimationOver = false;

        // For example, 8 items other than id 100000 give a drop entry of height 2 and add 2 to
        // both count lists. A stage holding only id 100000 adds 0 and no drop entry.
        for (int i = 0; i < this.m_curSaoDangTimes; i++)
        {
            m_getList.Add(new CScrollGet(0, 1, null));
            int show_items = m_saoDangData[i].items.Count;
            if (m_saoDangData[i].items.Count > 0)
            {
                for (int j = 0; j < m_saoDangData[i].items.Count; j++)
                {
                    if (m_saoDangData[i].items[j].id == 100000)
                    {
                        show_items = show_items - 1;
                    }
                }
                if (show_items > 0)
                {
                    if (show_items <= 6)
                    {
                        m_getList.Add(new CScrollGet(1, 1, null));
                        m_bHaveCustomList.Add(1);
                        m_bHaveCustomSubList.Add(1);
                    }
                    else if (show_items <= 12)
                    {
                        m_getList.Add(new CScrollGet(1, 2, null));
                        m_bHaveCustomList.Add(2);
                        m_bHaveCustomSubList.Add(2);
                    }
                    else if (show_items <= 18)
                    {
                        m_getList.Add(new CScrollGet(1, 3, null));
                        m_bHaveCustomList.Add(3);
                        m_bHaveCustomSubList.Add(3);
                    }
                }
                else
                {
                    m_bHaveCustomList.Add(0);
                    m_bHaveCustomSubList.Add(0);
                }

            }
            else
            {
                m_bHaveCustomList.Add(0);
                m_bHaveCustomSubList.Add(0);
            }
            if (show_items > 0)
            {
                m_bShowLineList.Add(true);
            }
            else
            {
                m_bShowLineList.Add(false);
            }

        }
        // Closing title entry, which itemShow_result turns into the effect row.
        m_getList.Add(new CScrollGet(0, 1, null));
        m_draggableCamera = m_scrollView.getDraggableCamera();
        m_scrollView.GetScrollView(m_getList, true);
        // With one stage there is no run: tooltip colliders are enabled and the end state is shown
        // at once. With more stages, the camera starts at y 310 and the run begins.
        if (m_curSaoDangTimes > 1)
        {
            m_draggableCamera.transform.localPosition = new UnityEngine.Vector3(0, 310, 0);
            StartCoroutine("ScrollActionShow");
        }
        else
        {
            foreach (UnityEngine.Transform item in m_needToolTipTouchTransList)
            {
                item.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            }
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1);
            HandleBtnShow();
        }
    }
    void DelayClearEffect()
    {
        SetActive(GetTrans("fx_saodang_chenggong"), false);
    }
    /// <summary>
    /// Blocks input on rows and on the drag camera, steps through each stage and the closing row,
    /// then restores input. With 3 stages and no skip this takes about 0.5 + 3 × 0.75 + 0.2 = 2.95
    /// seconds.
    /// </summary>
    System.Collections.IEnumerator ScrollActionShow()
    {
        m_isInSaoDang = true;
        SetActive(GetTrans("fx_saodang_chenggong"), false);
        UnityEngine.Transform scrollViewRoot = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < scrollViewRoot.childCount; i++)
        {

            UnityEngine.Transform itemActiveRoot = scrollViewRoot.GetChild(i);

            UnityEngine.BoxCollider boxCollider = itemActiveRoot.GetComponent<UnityEngine.BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
        }
        //摄像机移动限制
        GetTrans("DraggableCamera").GetComponent<UnityEngine.BoxCollider>().enabled = false;
        // This first wait is not skipped, even in fast mode.
        yield return new UnityEngine.WaitForSeconds(0.5f);
        for (int i = 0; i < m_curSaoDangTimes; i++)
        {
            PlayAnimation(i);
            // Once fast mode is on, the remaining stages step without waiting.
            if (!m_isNeedPlayNow)
            {
                yield return new UnityEngine.WaitForSeconds(0.75f);
            }
        }
        PlayAnimation(m_curSaoDangTimes);
        yield return new UnityEngine.WaitForSeconds(0.2f);
        HandleBtnShow();
        for (int i = 0; i < scrollViewRoot.childCount; i++)
        {

            UnityEngine.Transform itemActiveRoot = scrollViewRoot.GetChild(i);
            UnityEngine.BoxCollider boxCollider = itemActiveRoot.GetComponent<UnityEngine.BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
        }
        // Drop slots are enabled separately from the rows, since their colliders sit on child
        // objects of the rows.
        foreach (UnityEngine.Transform item in m_needToolTipTouchTransList)
        {
            item.GetComponent<UnityEngine.BoxCollider>().enabled = true;
        }
        //摄像机移动限制
        GetTrans("DraggableCamera").GetComponent<UnityEngine.BoxCollider>().enabled = true;
        m_isInSaoDang = false;
    }
    /// <summary>
    /// Moves the camera down by one row's height. A stage with 2 drop rows gives 90 + 3 + 87 × 2 =
    /// 267; the closing row gives 93 and also hides its root.
    /// </summary>
    public void PlayAnimation(int index)
    {
        UnityEngine.Vector3 moveOffset = UnityEngine.Vector3.zero;
        if (index < m_curSaoDangTimes)
        {
            moveOffset.y += m_infoScrollViewScale.y + 3f;
            moveOffset.y += m_infoScrollViewScale1.y * (m_bHaveCustomList[index]);
            // m_scrollHeight keeps the total distance moved and is reset on each open.
            m_scrollHeight += moveOffset.y;
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Wear_Equipment_1);
        }
        else
        {
            SetActive(GetTrans(GetTrans("saodang_title_item" + index), "root"), false);
            moveOffset.y += m_infoScrollViewScale.y + 3f;
            m_scrollHeight += moveOffset.y;
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1);
        }
        float slideDistance = 0f;
        slideDistance = moveOffset.y;
        UnityEngine.Vector3 moveDis = m_draggableCamera.transform.localPosition - new UnityEngine.Vector3(0, slideDistance, 0);
        if (m_isNeedPlayNow == false)
        {
            // Normal mode: each step tweens over 0.3 seconds from the camera's current position.
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.3f, moveDis);
        }
        else
        {
            // Fast mode: steps are summed, and only the closing row tweens, over 0.1 seconds, by
            // the sum. Steps already tweened before the click are not in the sum.
            m_totalMoveDis += slideDistance;
            if (index >= m_curSaoDangTimes)
            {
                UnityEngine.Vector3 moveDis1 = m_draggableCamera.transform.localPosition - new UnityEngine.Vector3(0, m_totalMoveDis, 0);
                TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f, moveDis1);
            }

        }
    }

    /// <summary>
    /// Stores the current camera position and marks the animation as finished.
    /// </summary>
    void DelayAction()
    {
        m_lastDragcameraPos = m_draggableCamera.transform.localPosition;
        m_isAnimationOver = true;
    }
}
