/*
 * Shows the results of several SaoDang runs in a vertical scroll list and animates their reveal,
 * then offers retry and return buttons. CreateWindow registers three row templates.
 * InitWindowDetail reads the Sweep records from CFuBenSys, works out how many custom-drop rows and
 * hidden-monster rows each run needs, and hands that layout to the scroll view, which fills rows
 * through itemShow_result, itemShow_custom and itemShow_special. Those callbacks ignore their
 * index arguments and instead share running cursors and per-run countdown lists, so they depend on
 * being called in layout order. For more than one run, ScrollActionShow steps the camera down run
 * by run through PlayAnimation before HandleBtnShow shows the buttons; a retry sends a new request
 * whose reply rebuilds everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

/// <summary>
/// All row-building state lives in fields that InitWindowDetail resets, so one instance can show
/// successive results after retries.
/// </summary>
public class FuBenSaoDangWindow : WindowRoot
{
    // define instance

    private GameObject m_saoDangResultItem;
    /// <summary>
    /// Templates for custom-drop rows and hidden-monster rows; CreateWindow loads them with
    /// m_saoDangResultItem using RST_Never storage, and nothing here loads them again.
    /// </summary>
    private GameObject m_saoDangCustomItem;
    private GameObject m_saoDangSpecialItem;

    /// <summary>
    /// Height 90 is the title row height: PlayAnimation moves the camera 90 + 3 for each title row.
    /// CreateWindow also gives this size to the custom-row construct.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0, 90f);
    /// <summary>
    /// Height 87 is the size given to the special-row construct. It is also the per-row height used
    /// for custom rows in PlayAnimation and itemShow_custom.
    /// </summary>
    private Vector2 m_infoScrollViewScale1 = new Vector2(0, 87f);
    /// <summary>
    /// Height 87 per hidden-monster row, used by PlayAnimation and itemShow_special when they grow
    /// a run's title background.
    /// </summary>
    private Vector2 m_infoScrollViewScale2 = new Vector2(0, 87f);

    /// <summary>
    /// Order matters: positions 0, 1 and 2 hold the title, custom and special constructs, which
    /// line up with the first argument of the CScrollGet entries built in InitWindowDetail.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    private UIDraggableCamera m_draggableCamera;

    private float SCROLLVIEWHEIGHT = 466.9f;

    /// <summary>
    /// Running cursors into m_saoDangData, one per row kind. The fill callbacks advance them in
    /// place of their index arguments, and InitWindowDetail sets them back to 0.
    /// </summary>
    private int showTitleResultIndex = 0;
    private int showCustomResultIndex = 0;
    private int showSpecialResultIndex = 0;
    /// <summary>
    /// Per run, the number of hidden-monster rows (hideMonsterItem.Count). The Sub list starts with
    /// the same values and counts down as itemShow_special fills each row.
    /// </summary>
    private List<int> m_bHaveHideList = new List<int>();
    private List<int> m_bHaveHideSubList = new List<int>();
    /// <summary>
    /// Per run, the number of custom-drop rows (0 to 3, six drops per row). The Sub list is the
    /// countdown itemShow_custom uses to pick the slice of drops for the next row.
    /// </summary>
    private List<int> m_bHaveCustomList = new List<int>();
    private List<int> m_bHaveCustomSubList = new List<int>();
    /// <summary>
    /// Per run, whether the title row shows its bg_line. It is true when the run has any custom
    /// drops or any hidden-monster groups.
    /// </summary>
    private List<bool> m_bShowLineList = new List<bool>();

    /// <summary>
    /// True while ScrollActionShow runs; close and background taps read it to switch to fast play
    /// instead of closing.
    /// </summary>
    private bool m_isInSaoDang = false;
    private bool m_isRetreat = false;
    private bool m_isAnimationOver = false;

    /// <summary>
    /// Sweep records taken from CFuBenSys in InitWindowDetail; run i fills title row i and then its
    /// custom and special rows.
    /// </summary>
    private List<Sweep> m_saoDangData = new List<Sweep>();

    private Vector3 m_lastDragcameraPos = Vector3.zero;

    /// <summary>
    /// Sum of the camera steps computed by PlayAnimation since the last InitWindowDetail.
    /// </summary>
    public float m_scrollHeight = 0f;

    /// <summary>
    /// Run count from CFuBenSys, refreshed in InitWindowDetail. The layout holds this many title
    /// rows plus one closing row.
    /// </summary>
    public int m_curSaoDangTimes = 1;

    /// <summary>
    /// Gates the data read in InitWindowDetail and the work of the custom and special callbacks;
    /// while false, those callbacks fill nothing.
    /// </summary>
    private bool isNetTest = true;

    /// <summary>
    /// Drop slots that got a tooltip set-up. Their BoxColliders are switched on only once the
    /// reveal ends, or at once for a single run.
    /// </summary>
    public List<Transform> m_needToolTipTouchTransList = new List<Transform>();

    /// <summary>
    /// Set by a close or background tap during the reveal. The remaining runs then play without
    /// waits, and the camera jumps once at the end.
    /// </summary>
    private bool m_isNeedPlayNow = false;
    private bool m_NeedShowLevelUp = false; // 是否需要升级特效

    /// <summary>
    /// Holds the open flag of the last InitWindow call, so a late network reply does not rebuild a
    /// closed window.
    /// </summary>
    private bool m_open = false;

    public int index;

    /// <summary>
    /// Created by the first InitWindowDetail and kept; later calls only give it a new layout.
    /// </summary>
    private TortaDorScollView m_scrollView;

    /// <summary>
    /// Target count and id of a wanted item, read from CFuBenSys. HandleBtnShow compares the pack
    /// count with the target to decide whether to show the return button.
    /// </summary>
    private int m_itemTargetNum;
    private int m_wantItemID;
    /// <summary>
    /// Camera distance gathered during fast play; PlayAnimation applies it in one tween on the
    /// closing row.
    /// </summary>
    private float m_totalMoveDis;

    /// <summary>
    /// Taken from Lua ActivityData for FB types 1 and 2, and 1 otherwise. Above 1 it is shown on
    /// the seal of every custom and special row.
    /// </summary>
    private int multTime = 1;//x-倍

    /// <summary>
    /// Layout handed to the scroll view: one entry per row group, in display order.
    /// </summary>
    private List<CScrollGet> m_getList = new List<CScrollGet>();
    
    /// <summary>
    /// InitCamera and the base call run on both open and close, but only opening rebuilds the
    /// content through InitWindowDetail. m_open is kept for the network callback in sendSaoDangReq.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // 进行必须的初始化工作
        InitCamera(open, true);
        base.InitWindow(open, state);

        m_open = open;

        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Deactivates every row under the inner scroll_view_root, which is the content node found
    /// inside the outer node of the same name, so no old rows stay visible after closing.
    /// </summary>
    public override void CloseWindowDelayProcess()
    {
        Transform target = GetTrans(GetTrans("scroll_view_root").transform, "scroll_view_root");
        for (int i = 0; i < target.childCount; i++)
        {
            Transform trans = target.GetChild(i);
            SetActive(trans, false);
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Each construct binds a template to the callback that fills rows built from it, all with a
    /// column count of 1. The special construct uses height 87, and the other two use 90.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // define instance
        m_saoDangResultItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_title_item", RessStorgeType.RST_Never);
        m_saoDangCustomItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_custom_item", RessStorgeType.RST_Never);
        m_saoDangSpecialItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_special_item", RessStorgeType.RST_Never);

        CScrollConstruct infoScrollConstruct = new CScrollConstruct(m_saoDangResultItem, m_infoScrollViewScale, 1, itemShow_result);
        CScrollConstruct infoScrollConstruct1 = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, itemShow_custom);
        CScrollConstruct infoScrollConstruct2 = new CScrollConstruct(m_saoDangSpecialItem, m_infoScrollViewScale1, 1, itemShow_special);

        // Clearing first keeps the list at exactly three entries if this runs again, because
        // InitWindowDetail relies on their positions.
        m_cscList.Clear();
        m_cscList.Add(infoScrollConstruct);
        m_cscList.Add(infoScrollConstruct1);
        m_cscList.Add(infoScrollConstruct2);
    }

    /// <summary>
    /// Grows both background sprites of a title row by addHeight, using bg_root1's width and height
    /// for both sprites. The height is cut to an int. A run with two custom rows goes from 80 to 80
    /// + 87 + 87 = 254 over two calls.
    /// </summary>
    public void ResetBGSpriteSize(Transform trans, float addHeight)
    {
        UISprite bg1 = GetTrans(trans, "bg_root1").GetComponent<UISprite>();
        UISprite bg2 = GetTrans(trans, "bg_root2").GetComponent<UISprite>();

        int trueWidth = (int)(bg1.localSize.x);
        int trueHeight = (int)(bg1.localSize.y + addHeight);

        bg1.SetDimensions(trueWidth, trueHeight);
        bg2.SetDimensions(trueWidth, trueHeight);
    }

    /// <summary>
    /// Sets both backgrounds to an absolute height instead of adding to the current one, again with
    /// bg_root1's width. PlayAnimation uses it to set a run's final height in one step.
    /// </summary>
    public void ResetBGSpriteSizeOriginal(Transform trans, float originalHeight)
    {
        UISprite bg1 = GetTrans(trans, "bg_root1").GetComponent<UISprite>();
        UISprite bg2 = GetTrans(trans, "bg_root2").GetComponent<UISprite>();

        int trueWidth = (int)(bg1.localSize.x);
        int trueHeight = (int)(originalHeight);

        bg1.SetDimensions(trueWidth, trueHeight);
        bg2.SetDimensions(trueWidth, trueHeight);
    }

    #region 扫荡三条数据生成
    //扫荡物品
    public void itemShow_result(Transform trans, int key_index, int index)
    {
        // Fills title rows in order. Calls 0 to m_curSaoDangTimes − 1 fill a run's title, and call
        // m_curSaoDangTimes becomes the closing row. Any later call changes no row.
        if (showTitleResultIndex < (m_curSaoDangTimes + 1))
        {
            if (showTitleResultIndex < m_curSaoDangTimes)
            {
                SetActive(GetTrans(trans, "root"), true);

                ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
                List<tortador.CSItem> items = m_saoDangData[showTitleResultIndex].dropItems;

                // Only drops with id 100000 reach this row, as the txt_gold_value count;
                // itemShow_custom and InitWindowDetail leave them out of the custom rows.
                for (int i = 1; i <= items.Count; i++)
                {
                    if (items[i - 1].id == 100000)
                    {
                        SetLabel(GetTrans(trans, "txt_gold_value"), items[i - 1].num);
                    }
                }

                // This name is how itemShow_custom, itemShow_special and PlayAnimation find the
                // row again, so the title row has to be built before the rows of its run.
                trans.gameObject.name = "saodang_title_item" + showTitleResultIndex;

                // The stored level is compared with constant 70005. At or above it, the exp reward
                // is multiplied by constant 800765 and shown with the money icon and text 170011;
                // below it, plain exp is shown with the EXP icon and text 171235.
                if (CFuBenSys.Instance.getPlayerLevelBeforeFight() >= (int)ConstantsData.GetValue(70005)) //如果大于60级
                {
                    SetSpriteFromSelfAtlas(GetTrans(trans, "EXP"), "ico_common_money");
                    SetLabel(GetTrans(trans, "txt_exp"), TextData.GetText(170011));
                    SetLabel(GetTrans(trans, "txt_exp_value"), m_saoDangData[showTitleResultIndex].exp * (int)ConstantsData.GetValue(800765)); //配置转换比例
                }
                else
                {
                    SetSpriteFromSelfAtlas(GetTrans(trans, "EXP"), "ico_common_EXP");
                    SetLabel(GetTrans(trans, "txt_exp"), TextData.GetText(171235));
                    SetLabel(GetTrans(trans, "txt_exp_value"), m_saoDangData[showTitleResultIndex].exp);
                }

                // The title reads text 400032, then the 1-based run number, then text 400098.
                SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(400032) + (showTitleResultIndex + 1) + TextData.GetText(400098));
                //调整为固定值
                ResetBGSpriteSizeOriginal(trans, 80f + 0);
                // The background starts at height 80 here; each custom or special row of this run
                // then adds its own height through ResetBGSpriteSize.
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
                // Closing row: its content is hidden, and the single fx_saodang_chenggong object
                // is moved under it with unit scale and zero offset. SetLayer puts the effect on
                // the row's layer.
                trans.gameObject.name = "saodang_title_item" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);

                Transform trans_temp = GetTrans("fx_saodang_chenggong");
                trans_temp.parent = trans;
                trans_temp.localScale = Vector3.one;

                trans_temp.localPosition = new Vector3(0f, 0f, 0f);

                NGUITools.SetLayer(trans_temp.gameObject, trans.gameObject.layer);
            }
            showTitleResultIndex++;
        }

        // Runs at the end of every call, after the level check above has read
        // getPlayerLevelBeforeFight, including calls past the closing row.
        CFuBenSys.Instance.savePlayerLevelBeforeFight();
    }

    /// <summary>
    /// Fills one custom-drop row per call from the run's drops without id 100000. The countdown in
    /// m_bHaveCustomSubList picks a slice of up to six: with 3 rows the calls take drops 1–6, 7–12,
    /// then 13 onward; with 2 rows, 1–6 then 7 onward; with 1 row, all of them. For example, 14
    /// drops make three rows, and the last row shows only drop1 and drop2.
    /// </summary>
    public void itemShow_custom(Transform trans, int key_index, int index)
    {
        if (showCustomResultIndex < m_curSaoDangTimes && isNetTest)
        {
            // Skipping keeps the cursor on a run that has custom rows. If all remaining runs have
            // none, the call returns before touching the row.
            while (showCustomResultIndex < m_curSaoDangTimes && m_bHaveCustomList[showCustomResultIndex] == 0)
            {
                showCustomResultIndex++;
            }
            if (showCustomResultIndex >= m_curSaoDangTimes)
            {
                return;
            }

            ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
            List<tortador.CSItem> items = m_saoDangData[showCustomResultIndex].dropItems.FindAll(x => x.id != 100000);

            // All six slots are hidden first, so a short slice leaves the unused slots off.
            for (int j = 1; j <= 6; j++)
            {
                SetActive(GetTrans(trans, "drop" + j), false);
            }

            // Slot cursor: drops are packed into drop1 upward in list order.
            int customCurNum = 1;

            if (m_bHaveCustomList[showCustomResultIndex] > 0)
            {
                //最少10*1行
                if (m_bHaveCustomList[showCustomResultIndex] == 3)
                {
                    if (m_bHaveCustomSubList[showCustomResultIndex] == 3)
                    {
                        for (int j = 1;j <= 6; j++)
                        {
                            if (items[j-1].id != 100000)
                            {
                                // Each filled slot gets icon, count, quality frame and a tooltip
                                // set-up bound to the scroll view. It is added to
                                // m_needToolTipTouchTransList so its collider can be enabled after
                                // the reveal.
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j - 1].id);
                                SetActive(GetTrans(trans, "drop" + customCurNum), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + customCurNum), "txt_num"), items[j - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + customCurNum), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + customCurNum), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + customCurNum), resItem, true, GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + customCurNum));
                                customCurNum++;
                            }
                        }
                    }
                    else if (m_bHaveCustomSubList[showCustomResultIndex] == 2)
                    {
                        for (int j = 7; j <= 12; j++)
                        {
                            if (items[j - 1].id != 100000)
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j - 1].id);
                                SetActive(GetTrans(trans, "drop" + customCurNum), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + customCurNum), "txt_num"), items[j - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + customCurNum), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + customCurNum), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + customCurNum), resItem, true, GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + customCurNum));
                                customCurNum++;
                            }
                        }
                    }
                    else if (m_bHaveCustomSubList[showCustomResultIndex] == 1)
                    {
                        for (int j = 13; j <= items.Count; j++)
                        {
                            if (items[j - 1].id != 100000)
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j - 1].id);
                                SetActive(GetTrans(trans, "drop" + customCurNum), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + customCurNum), "txt_num"), items[j - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + customCurNum), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + customCurNum), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + customCurNum), resItem, true, GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + customCurNum));
                                customCurNum++;
                            }
                        }
                    }
                }
                else if (m_bHaveCustomList[showCustomResultIndex] == 2)
                {
                    if (m_bHaveCustomSubList[showCustomResultIndex] == 2)
                    {
                        for (int j = 1; j <= 6; j++)
                        {
                            if (items[j - 1].id != 100000)
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j - 1].id);
                                SetActive(GetTrans(trans, "drop" + customCurNum), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + customCurNum), "txt_num"), items[j - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + customCurNum), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + customCurNum), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + customCurNum), resItem, true, GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + customCurNum));
                                customCurNum++;
                            }
                            
                        }
                    }
                    else if (m_bHaveCustomSubList[showCustomResultIndex] == 1)
                    {
                        for (int j = 7; j <= items.Count; j++)
                        {
                            if (items[j - 1].id != 100000)
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j - 1].id);
                                SetActive(GetTrans(trans, "drop" + customCurNum), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + customCurNum), "txt_num"), items[j - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + customCurNum), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + customCurNum), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + customCurNum), resItem, true, GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + customCurNum));
                                customCurNum++;
                            }
                        }
                    }
                }
                else { 
                    if (m_bHaveCustomList[showCustomResultIndex] == 1 && m_bHaveCustomSubList[showCustomResultIndex]== 1)
                    {
                        for (int j = 1; j <= items.Count; j++)
                        {
                            if (items[j - 1].id != 100000)
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j - 1].id);
                                SetActive(GetTrans(trans, "drop" + customCurNum), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + customCurNum), "txt_num"), items[j - 1].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + customCurNum), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + customCurNum), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + customCurNum), resItem, true, GetTrans(GetTrans(trans, "drop" + customCurNum), "drop_icon"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + customCurNum));
                                customCurNum++;
                            }
                        }

                    }
                }
                // Counting down after filling moves the next call to the next slice. The row name
                // carries the rows still left, e.g. saodang_custom_item_0_2 for the first of
                // three; the run's title background then grows by 87.
                m_bHaveCustomSubList[showCustomResultIndex]--;
                trans.gameObject.name = "saodang_custom_item_" + showCustomResultIndex + "_" + m_bHaveCustomSubList[showCustomResultIndex];
                //很重要--控制加长
                ResetBGSpriteSize(GetTrans("saodang_title_item" + showCustomResultIndex, true), m_infoScrollViewScale1.y);
            }

            // The seal shows the text TortaDorTools.AssembleStr builds from "x" and multTime, and
            // stays hidden when the multiplier is 1.
            if(multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);

                //拼接出x几
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), TortaDorTools.AssembleStr("x", multTime));
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }

            // The cursor moves on to the next run only when this run's countdown reaches 0.
            if (m_bHaveCustomSubList[showCustomResultIndex] == 0)
            {
                showCustomResultIndex++;
            }
        }
    }

    /// <summary>
    /// Fills one hidden-monster row per call, with up to three drops in drop1–drop3. It skips runs
    /// without groups and counts down m_bHaveHideSubList like itemShow_custom, but the countdown
    /// value s also picks the group hideMonsterItem[s − 1]. So a run with two groups shows group 1
    /// in its first row and group 0 in its second.
    /// </summary>
    public void itemShow_special(Transform trans, int key_index, int index)
    {
        if (showSpecialResultIndex < m_curSaoDangTimes && isNetTest)
        {

            while (showSpecialResultIndex < m_curSaoDangTimes && m_bHaveHideList[showSpecialResultIndex] == 0)
            {
                showSpecialResultIndex++;
            }
            if (showSpecialResultIndex >= m_curSaoDangTimes)
            {
                return;
            }

            if (m_bHaveHideList[showSpecialResultIndex] > 0)
            {
                if (m_bHaveHideList[showSpecialResultIndex] == 2)
                {
                    if (m_bHaveHideSubList[showSpecialResultIndex] == 2)
                    {
                        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
                        List<tortador.CSItem> items = m_saoDangData[showSpecialResultIndex].hideMonsterItem[m_bHaveHideSubList[showSpecialResultIndex] - 1].items;

                        // With three or fewer items, slots past the list are hidden; with more,
                        // only the first three items are shown.
                        for (int j = 0; j < 3; j++)
                        {
                            if (items.Count <= 3)
                            {
                                if (j < items.Count)
                                {
                                    ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j].id);
                                    SetActive(GetTrans(trans, "drop" + (j + 1)), true);
                                    SetSprite(GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"), resItem.icon);
                                    SetLabel(GetTrans(GetTrans(trans, "drop" + (j + 1)), "txt_num"), items[j].num);
                                    SetItemQulity(GetTrans(GetTrans(trans, "drop" + (j + 1)), "square_quality"), resItem);
                                    InitToolShowItem(GetTrans(trans, "drop" + (j + 1)), resItem, false, m_scrollView);
                                    CheckGemIsCanShow(GetTrans(trans, "drop" + (j + 1)), resItem, true, GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"));

                                    m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (j + 1)));
                                }
                                else
                                {
                                    SetActive(GetTrans(trans, "drop" + (j + 1)), false);
                                }
                            }
                            else
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j].id);
                                SetActive(GetTrans(trans, "drop" + (j + 1)), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + (j + 1)), "txt_num"), items[j].num);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + (j + 1)), resItem, true, GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"));
                            }
                        }
                    }
                    else if (m_bHaveHideSubList[showSpecialResultIndex] == 1)
                    {
                        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
                        List<tortador.CSItem> items = m_saoDangData[showSpecialResultIndex].hideMonsterItem[m_bHaveHideSubList[showSpecialResultIndex] - 1].items;

                        for (int j = 0; j < 3; j++)
                        {
                            if (items.Count <= 3)
                            {
                                if (j < items.Count)
                                {
                                    ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j].id); 
                                    SetActive(GetTrans(trans, "drop" + (j + 1)), true);
                                    SetSprite(GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"), resItem.icon);
                                    SetLabel(GetTrans(GetTrans(trans, "drop" + (j + 1)), "txt_num"), items[j].num);
                                    SetItemQulity(GetTrans(GetTrans(trans, "drop" + (j + 1)), "square_quality"), resItem);
                                    InitToolShowItem(GetTrans(trans, "drop" + (j + 1)), resItem, false, m_scrollView);
                                    CheckGemIsCanShow(GetTrans(trans, "drop" + (j + 1)), resItem, true, GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"));

                                    m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (j + 1)));
                                }
                                else
                                {
                                    SetActive(GetTrans(trans, "drop" + (j + 1)), false);
                                }
                            }
                            else
                            {
                                ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j].id);
                                SetActive(GetTrans(trans, "drop" + (j + 1)), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + (j + 1)), "txt_num"), items[j].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + (j + 1)), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + (j + 1)), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + (j + 1)), resItem, true, GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (j + 1)));
                            }
                        }
                    }
                }
                else if (m_bHaveHideList[showSpecialResultIndex] == 1 && m_bHaveHideSubList[showSpecialResultIndex] == 1)
                {
                    ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
                    List<tortador.CSItem> items = m_saoDangData[showSpecialResultIndex].hideMonsterItem[m_bHaveHideSubList[showSpecialResultIndex] - 1].items;

                    for (int j = 0; j < 3; j++)
                    {
                        if (items.Count <= 3)
                        {
                            if (j < items.Count)
                            {
                                ResItem resItem =(ResItem)rs.GetEntry<ResItemsList>(items[j].id); 
                                SetActive(GetTrans(trans, "drop" + (j + 1)), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"), resItem.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + (j + 1)), "txt_num"), items[j].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + (j + 1)), "square_quality"), resItem);
                                InitToolShowItem(GetTrans(trans, "drop" + (j + 1)), resItem, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + (j + 1)), resItem, true, GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"));

                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (j + 1)));
                            }
                            else
                            {
                                SetActive(GetTrans(trans, "drop" + (j + 1)), false);
                            }
                        }
                        else
                        {
                            ResItem resItem = (ResItem)rs.GetEntry<ResItemsList>(items[j].id);
                            SetActive(GetTrans(trans, "drop" + (j + 1)), true);
                            SetSprite(GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"), resItem.icon);
                            SetLabel(GetTrans(GetTrans(trans, "drop" + (j + 1)), "txt_num"), items[j].num);
                            SetItemQulity(GetTrans(GetTrans(trans, "drop" + (j + 1)), "square_quality"), resItem);
                            InitToolShowItem(GetTrans(trans, "drop" + (j + 1)), resItem, false, m_scrollView);
                            CheckGemIsCanShow(GetTrans(trans, "drop" + (j + 1)), resItem, true, GetTrans(GetTrans(trans, "drop" + (j + 1)), "icon_drop"));

                            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (j + 1)));
                        }
                    }

                }
                // The decrement moves on to the next group, and the new value goes into the row
                // name. The run's title background then grows by 87.
                m_bHaveHideSubList[showSpecialResultIndex] --;
                trans.gameObject.name = "saodang_special_item_" + showSpecialResultIndex + "_" + m_bHaveHideSubList[showSpecialResultIndex];

                ResetBGSpriteSize(GetTrans("saodang_title_item" + showSpecialResultIndex, true), m_infoScrollViewScale2.y);
            }
            
            // Same seal rule as custom rows: it is shown only when the multiplier is above 1.
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                    
                //拼接出x几
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), TortaDorTools.AssembleStr("x", multTime));
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }
            
            // The cursor moves to the next run only once all of this run's groups are shown.
            if (m_bHaveHideSubList[showSpecialResultIndex] == 0)
            {
                showSpecialResultIndex++;
            }
        }
    }
    #endregion

    #region 点击事件处理
    /// <summary>
    /// Every click must pass CheckBtnCanClick before the base handler or any button logic runs.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            // During the reveal, the first tap only sets fast play, and later taps during the
            // reveal do nothing. After the reveal, a tap hides the effect, raises the
            // ticket-refresh event, closes, removes the window from the manager and destroys its
            // GameObject.
            case "btn_close":
            case "btn_bg":
                {
                    if (m_isInSaoDang && !m_isNeedPlayNow)
                    {
                        m_isNeedPlayNow = true;
                    }
                    else
                    {
                        if (!m_isInSaoDang)
                        {
                            SetActive(GetTrans("fx_saodang_chenggong"), false);

                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSaoDangTicketShow, null);

                            InitWindow(false, 0);
                            TortaDorWindowMgr.Instance.RemoveWindow(TortaDorWindowEnum.fuben_saodang_ui_window);
                            GameObject.Destroy(this.transform.gameObject);
                        }
                    }
                    break;
                }
            case "btn_return":
                {
                    HandleReturnProcess();
                    break;
                }
            case "btn_retry":
                {
                    HandleRetryProcess();
                    break;
                }
        }
    }

    /// <summary>
    /// Closes this window, clears the wanted item in CFuBenSys, hides fuben_level_ui_window and
    /// fuben_ui_window, and raises the back-to-equip event at once through AddEventNow.
    /// </summary>
    private void HandleReturnProcess()
    {
        InitWindow(false, 0);

        GameRoot.GetGameSystem<CFuBenSys>().restWantItemID();

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_level_ui_window, false, 0);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, false, 0);

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BackToEquipDescribute);
    }

    /// <summary>
    /// Checks resources for another m_curSaoDangTimes runs. If the pack holds fewer of item 100080
    /// than runs, CFuBenSys decides between opening the notice tips window and sending at once.
    /// Otherwise the physical value must cover m_consume × runs, e.g. 5 runs at 6 each need 30, or
    /// the resource guide for 100010 opens. The physical check runs only in this second case.
    /// </summary>
    private void HandleRetryProcess()
    {
        m_isNeedPlayNow = false;
        int fortuneNum = PackSys.CreateInstance().GetItemByID(100080).num;

        int times = m_curSaoDangTimes;

        if (fortuneNum < times)
        {

            if (GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_tips_ui_window, true, 0);
            }
            else
            {
                sendSaoDangReq();
            }
            
        }
        else
        {
            int physicalNum = PhysicalPower.CreateInstance().getPhysical();

            if (physicalNum < GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_consume * times)
            {
                ShowResGuideWindow(100010);
            }
            else
            {
                sendSaoDangReq();
            }
        }
    }

    /// <summary>
    /// Opens the BuyDiamond window in can't-buy mode when getbyTime has reached getMaxByTime, and
    /// in can-buy mode otherwise, with the same sound in both.
    /// </summary>
    private void HandleAddWood(object param1 = null, object param2 = null)
    {
        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0);
        }
    }

    /// <summary>
    /// Builds the sweep request from CFuBenSys: map id, run count, and diamondTimes, which is runs
    /// minus held item 100080 and never below 0. For example, 5 runs with 3 held gives 2.
    /// </summary>
    private void sendSaoDangReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSPworldSweepReq req = new CSPworldSweepReq();
        int times = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
        int fortune = PackSys.CreateInstance().GetItemByID(100080).num;

        req.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();

        req.sweepTimes = times;

        if (times > fortune)
        {
            req.diamondTimes = times - fortune;
        }
        else
        {
            req.diamondTimes = 0;
        }

        body.pworldSweepReq = req;

        // The reply stores the new items in CFuBenSys and lowers the remaining count by the
        // captured times for FB type 2. It raises the refresh events and, only if the window is
        // still open, rebuilds the list from the stored data.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_SWEEP, body, (SCPackage msg) =>
        {
            GameRoot.GetGameSystem<CFuBenSys>().saveSaoDangData(msg.body.pworldSweepRsp.items);

            if (GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType() == 2)
            {
                GameRoot.GetGameSystem<CFuBenSys>().subSDRemainTime(times);

                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
            }

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CardEquipChange);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSaoDangTicketShow);

            if (m_open)
            {
                SetActive(GetTrans("fx_saodang_chenggong"), false);
                InitWindowDetail();
            }
        }, null, true, false);
    }

    /// <summary>
    /// Shows the success effect, pops a pending level-up window once and clears the CFuBenSys flag,
    /// and always shows retry. Return appears with text 400099 when no wanted item is set, or with
    /// text 400100 when the pack count has reached m_itemTargetNum; retry then moves to x 134
    /// beside it. Otherwise return stays hidden and retry is centred at x 0.
    /// </summary>
    private void HandleBtnShow()
    {
        SetActive(GetTrans("fx_saodang_chenggong"), true);

        if (GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp)
        {
            CAccMgr.Instance.AddLevelUpPopWindow();
            GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp = false;        
        }

        Transform btn_return = GetTrans("btn_return");
        Transform btn_retry = GetTrans("btn_retry");

        SetActive(btn_retry, true);

        if (m_wantItemID == 0)
        {
            SetActive(btn_return, true);

            btn_retry.localPosition = new Vector3(134f, btn_retry.localPosition.y, btn_retry.localPosition.z);

            SetLabel(GetTrans(btn_return, "txt_btn_title"), TextData.GetText(400099));
        }
        else
        {
            if (PackSys.CreateInstance().GetItemByID(m_wantItemID).num >= m_itemTargetNum)
            {
                SetActive(btn_return, true);
                btn_retry.localPosition = new Vector3(134f, btn_retry.localPosition.y, btn_retry.localPosition.z);

                if (GameObject.Find("CardSys_ui_window") != null && GameObject.Find("CardSys_ui_window").activeSelf)
                {
                    SetLabel(GetTrans(btn_return, "txt_btn_title"), TextData.GetText(400100));
                }
                else if (GameObject.Find("StrongWeapon_ui_window") != null && GameObject.Find("StrongWeapon_ui_window").activeSelf)
                {
                    SetLabel(GetTrans(btn_return, "txt_btn_title"), TextData.GetText(400100));
                }
                else
                {
                    SetLabel(GetTrans(btn_return, "txt_btn_title"), TextData.GetText(400100));
                }
            }
            else
            {
                SetActive(btn_return, false);

                btn_retry.localPosition = new Vector3(0, btn_retry.localPosition.y, btn_retry.localPosition.z);
            }
        }
    }
    #endregion

    #region 页面初始化
    /// <summary>
    /// Rebuilds the whole result. StopAllCoroutines ends any reveal still running; then cursors,
    /// countdown lists and layout are reset and rebuilt from CFuBenSys before the scroll view gets
    /// the layout.
    /// </summary>
    private void InitWindowDetail()
    {
        StopAllCoroutines();

        m_lastDragcameraPos = Vector3.zero;
        m_scrollHeight = 0;

        m_isNeedPlayNow = false;

        m_totalMoveDis = 0;

        // The wanted item id and target count are read fresh on each rebuild for HandleBtnShow.
        m_itemTargetNum = GameRoot.GetGameSystem<CFuBenSys>().getWantItemNum();
        m_wantItemID = GameRoot.GetGameSystem<CFuBenSys>().getWantItemID();

        SetActive(GetTrans("fx_saodang_chenggong"), false);

        SetActive(GetTrans("btn_return"), false);
        SetActive(GetTrans("btn_retry"), false);

        if (isNetTest)
        {
            m_saoDangData = GameRoot.GetGameSystem<CFuBenSys>().getSaoDangData();
        }

        // The scroll view is built from m_cscList, so CreateWindow must already have filled it.
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical);
        }

        m_curSaoDangTimes = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
        
        m_getList.Clear();

        showTitleResultIndex = 0;
        showCustomResultIndex = 0;
        showSpecialResultIndex = 0;

        m_bHaveCustomList.Clear();
        m_bHaveCustomSubList.Clear();
        m_bHaveHideList.Clear();
        m_bHaveHideSubList.Clear();
        m_needToolTipTouchTransList.Clear();
        m_bShowLineList.Clear();

        m_isRetreat = false;
        m_isAnimationOver = false;

        int customCount = 0;

        // Stops at whichever is smaller, the run count or the data length. Each run adds a title
        // entry (0, 1), then a custom entry sized by drops other than id 100000: 1–6 give (1, 1),
        // 7–12 give (1, 2), 13–18 give (1, 3). Then comes (2, k) for k hidden groups. For example,
        // 8 drops with one of id 100000 plus 2 groups give (0,1), (1,2), (2,2).
        for (int i = 0; i < m_curSaoDangTimes && i < m_saoDangData.Count; i++)
        {
            m_getList.Add(new CScrollGet(0, 1, null));

            // customCount starts at the full drop count and loses one for each drop with id
            // 100000.
            customCount = m_saoDangData[i].dropItems.Count;

            if (m_saoDangData[i].dropItems.Count > 0)
            {
                for(int j = 0; j < m_saoDangData[i].dropItems.Count; j++)
                {
                    if (m_saoDangData[i].dropItems[j].id == 100000)
                    {
                        customCount--;
                    }
                }

                if(customCount > 0)
                {
                    if (customCount <= 6)
                    {
                        m_getList.Add(new CScrollGet(1, 1, null));
                        m_bHaveCustomList.Add(1);
                        m_bHaveCustomSubList.Add(1);
                    }
                    else if (customCount <= 12)
                    {
                        m_getList.Add(new CScrollGet(1, 2, null));
                        m_bHaveCustomList.Add(2);
                        m_bHaveCustomSubList.Add(2);
                    }
                    else if (customCount <= 18)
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

            if (customCount > 0 || m_saoDangData[i].hideMonsterItem.Count > 0)
            {
                m_bShowLineList.Add(true);
            }
            else
            {
                m_bShowLineList.Add(false);
            }

            if (m_saoDangData[i].hideMonsterItem.Count > 0)
            {
                m_getList.Add(new CScrollGet(2, m_saoDangData[i].hideMonsterItem.Count, null));
                m_bHaveHideList.Add(m_saoDangData[i].hideMonsterItem.Count);
                m_bHaveHideSubList.Add(m_saoDangData[i].hideMonsterItem.Count);
            }
            else
            {
                m_bHaveHideList.Add(0);
                m_bHaveHideSubList.Add(0);
            }
        }

        // The multiplier comes from Lua ActivityData GetMultipleByType with the FB type as
        // argument, for types 1 and 2 only.
        int fb_type = CFuBenSys.Instance.getSelectedFBType();

        LuaSystemRoot lua_sys_root = GameRoot.Instance.GetLuaSystem("ActivityData");

        if (fb_type == 1)
        {
            multTime = (int)lua_sys_root.GetLuaDoubleData("GetMultipleByType", 1);
        }
        else if(fb_type == 2)
        {
            multTime = (int)lua_sys_root.GetLuaDoubleData("GetMultipleByType", 2);
        }
        else
        {
            multTime = 1;
        }

        // The trailing title entry is the closing row: itemShow_result turns it into the effect
        // holder, and PlayAnimation reaches it last.
        m_getList.Add(new CScrollGet(0, 1, null));

        m_draggableCamera = m_scrollView.getDraggableCamera();

        m_scrollView.m_needClearName = true;

        m_scrollView.GetScrollView(m_getList);

        // More than one run starts the camera at y 310 and animates. A single run is shown at
        // once, with tooltip colliders on, the complete sound and the buttons.
        if (m_curSaoDangTimes > 1)
        {
            m_draggableCamera.transform.localPosition = new Vector3(0, 310, 0);

            StartCoroutine("ScrollActionShow");
        }
        else
        {
            foreach (Transform targetTrans in m_needToolTipTouchTransList)
            {
                targetTrans.GetComponent<BoxCollider>().enabled = true;
            }
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1);
            HandleBtnShow();
        }
    }

    #endregion

    private void DelayClearEffect()
    {
        SetActive(GetTrans("fx_saodang_chenggong"), false);
    }

    /// <summary>
    /// Timeline: 0.5 s pause, one PlayAnimation per run with 0.75 s between runs unless fast play
    /// was asked for, then the closing row, 0.2 s, and the buttons. With 4 runs at normal speed,
    /// the buttons come after about 0.5 + 4 × 0.75 + 0.2 = 3.7 s.
    /// </summary>
    private IEnumerator ScrollActionShow()
    {
        m_isInSaoDang = true;


        //关闭扫荡特效
        CFuBenSys.Instance.SetSaoDangFlag(true);
        SetActive(GetTrans("fx_saodang_chenggong"), false);

        //关闭碰撞体
        Transform scrollViewContent = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        // Colliders on every row and on DraggableCamera are switched off, so the list can't be
        // dragged or tapped while the camera tweens.
        for (int i = 0; i < scrollViewContent.childCount; i++)
        {
            Transform trans = scrollViewContent.GetChild(i);
            BoxCollider boxCollider = trans.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }
        }

        GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = false;

        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < m_curSaoDangTimes; i++)
        {
            PlayAnimation(i);

            // m_isNeedPlayNow is checked for each run, so a tap midway plays the rest in the same
            // frame.
            if (!m_isNeedPlayNow)
            {
                yield return new WaitForSeconds(0.75f);
            }
        }

        // The closing row's index equals m_curSaoDangTimes, which sends PlayAnimation into its
        // closing branch.
        PlayAnimation(m_curSaoDangTimes);

        yield return new WaitForSeconds(0.2f);

        HandleBtnShow();

        //开启碰撞体
        for (int i = 0; i < scrollViewContent.childCount; i++)
        {
            Transform trans = scrollViewContent.GetChild(i);
            BoxCollider boxCollider = trans.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
        }

        // Drop slots are children of the rows, so the loop above does not reach them; their
        // colliders are switched on here.
        foreach (Transform targetTrans in m_needToolTipTouchTransList)
        {
            targetTrans.GetComponent<BoxCollider>().enabled = true;
        }

        GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = true;

        // Cleared last, so close and background taps close the window again.
        m_isInSaoDang = false;

        CFuBenSys.Instance.SetSaoDangFlag(false);
    }

    /// <summary>
    /// Moves the list for one row group. For a run, the step is 90 + 3 + 87 × custom rows + 87 ×
    /// hidden rows: 2 custom and 1 hidden give 354, and the title background is set to 80 + 87 × 3
    /// = 341. The closing row steps 93. Normal play tweens the camera down by the step over 0.3 s.
    /// Fast play adds steps to m_totalMoveDis and applies them in one 0.1 s tween at the closing
    /// row.
    /// </summary>
    public void PlayAnimation(int index)
    {
        Vector3 nextActionDis = Vector3.zero;

        if (index < m_curSaoDangTimes)
        {
            nextActionDis.y += m_infoScrollViewScale.y + 3;
            nextActionDis.y += m_infoScrollViewScale1.y * m_bHaveCustomList[index];
            nextActionDis.y += m_infoScrollViewScale2.y * m_bHaveHideList[index];

            m_scrollHeight += nextActionDis.y;
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Wear_Equipment_1);

            ResetBGSpriteSizeOriginal(GetTrans("saodang_title_item" + index, true), 80f + m_infoScrollViewScale1.y * m_bHaveCustomList[index] + m_infoScrollViewScale2.y * m_bHaveHideList[index]);
        }
        else
        {
            SetActive(GetTrans(GetTrans("saodang_title_item" + index, true), "root"), false);

            nextActionDis.y += m_infoScrollViewScale.y + 3;

            m_scrollHeight += nextActionDis.y;

            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1);
        }

        //相机位置
        float yDis = 0f;
        yDis = nextActionDis.y;

        // The target is measured from the camera's current local position, so each step continues
        // from where the last one left it.
        Vector3 nextDragCameraPos = m_draggableCamera.transform.localPosition - new Vector3(0, yDis, 0);

        if (!m_isNeedPlayNow)
        {
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.3f, nextDragCameraPos);
        }
        else
        {
            m_totalMoveDis += yDis;

            // Only the closing row sets off the jump; earlier fast-play calls only add to the sum.
            if (index >= m_curSaoDangTimes)
            {
                //最终区域
                Vector3 finalDragCameraPos = m_draggableCamera.transform.localPosition - new Vector3(0, m_totalMoveDis, 0);

                TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f, finalDragCameraPos);
            }

        }
    }

    private void DelayAction()
    {

        // Keeps the camera position reached and marks the animation as finished.
        m_lastDragcameraPos = m_draggableCamera.transform.localPosition;

        m_isAnimationOver = true;
    }
}
