/*
 * Runs the tower screen. Window creation finds the UI nodes, fits the left column to the screen,
 * attaches an extra node tree with the difficulty panel and its effects, and registers a tower
 * event handler. Each time the window opens, SetDifficult picks the current difficulty from the
 * highest one reached and the function switches. InitWindowDetail then redraws every panel from
 * TowerSys state. Clicks are routed by GameObject name. Some handlers change local state and
 * redraw; others send TowerSys requests whose replies call InitWindowDetail again.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class TowerWindow : TopBarRoot
{
    #region 私有属性和方法
    private Transform m_midTrans;
    /// <summary>
    /// Number of reward rows in the scroll view. Each row stands for a step of five levels, so
    /// seven rows cover 35 levels.
    /// </summary>
    private const int MaxItemCount = 7;
    private Vector2 m_scrollviewScale = new Vector2(0, 0);
    private Transform m_1000Trans;
    private Transform m_normalTrans;
    private Transform m_fightTrans;
    private Transform m_saodangTrans;
    private Transform m_curLevelTrans;
    private Transform m_curCombatValueTrans;
    private Transform m_suggCombatValueTrans;
    private Transform m_hint1Trans;
    private Transform m_hint2Trans;
    private Transform m_leftTimesTrans;
    private Transform m_bestLevelTrans;
    private Transform m_addBtnTrans;
    private TortaDorScollView m_scrollView;
    private List<CScrollConstruct> m_scrollViewCS;
    private Transform m_scrollViewRootNode;
    /// <summary>
    /// Gate shared by both fight-start paths in OnClickStart. It is cleared when a request is sent
    /// and set again on success, on failure, or three seconds later, whichever comes first.
    /// </summary>
    private bool m_canClickStartBtn = true;

    private Transform m_centerDiffTrans;
    private Transform m_diffFxTrans;
    private Transform m_shuraFxTrans;
    private Transform m_diyuFxTrans;

    /// <summary>
    /// Copied from MaxItemCount in RefreshScrollView before rows are built. RefreshScrollViewItem
    /// reads it to work out which level each row shows.
    /// </summary>
    private int m_itemCount;

    public override void InitWindow(bool open = true,int state = 0)
    {
        // The camera is set up before base.InitWindow so the base class sees it on both open and
        // close.
        InitCamera(open,true,true);

        base.InitWindow(open, state);

        if(open)
        {
            // SetDifficult must run before InitWindowDetail, because the redraw reads the
            // difficulty that SetDifficult stores in TowerSys.
            SetDifficult();
            InitWindowDetail();
            TowerSys.Instance.ChangshowRedPoint(false);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The event's first argument carries an int event code. A null first argument is ignored;
        // any other type would fail the cast.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TowerWindowEvent, (EEventType eventId, object p1, object p2) =>
        {
            if(p1 != null)
            {
                DealWindowEvent((int)p1);
            }
        });

        // SetSidePosition reads colliders that already exist in the layout, so it needs no field
        // set up by SetUIElement.
        SetSidePosition();
        SetUIElement();
        // This runs after SetUIElement, so its centerDiff node replaces the one SetUIElement
        // found. All later difficulty code works on the attached copy.
        AddVersion1_6_0Node();

        SetLabelForce("label_dangqian1", 170042);
        SetLabelForce(GetTrans("label_tuijian1"), "[ffe1ad]"+ TextData.GetText(170043));
        SetLabelForce("btm_rank/label", 170025);
        SetLabelVN("btn_difficult/diff_label",100205);
    }


    private void SetSidePosition()
    {
        int screenMaxWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        int screenMaxHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
        Transform backBtnTrans = GetTrans("back_btn");
        BoxCollider backBtnCollider = backBtnTrans.GetComponent<BoxCollider>();
        float backBtnHeight = backBtnCollider.size.y;
        Transform rankBtnTrans = GetTrans("btm_rank");
        BoxCollider rankBtnCollider = rankBtnTrans.GetComponent<BoxCollider>();
        float rankBtnHeight = rankBtnCollider.size.y;
        // The scroll area gets whatever height is left after the back and rank buttons and a
        // 50-unit margin. For example, screen 720, back 80 and rank 70 gives 720 - 80 - 70 - 50 =
        // 520.
        float scrollViewHeight = screenMaxHeight - backBtnHeight - rankBtnHeight - 50;

        Transform topLeft = GetTrans("topLeft");
        Transform scrollView = GetTrans(topLeft, "scroll_view_root");
        BoxCollider scrollViewCollider = scrollView.GetComponent<BoxCollider>();
        scrollViewCollider.size = new Vector3(scrollViewCollider.size.x, scrollViewHeight, scrollViewCollider.size.z);
        float scrollViewChangeHeight = scrollViewCollider.size.y;

        // Vertical offset that moves the column so the resized scroll area sits in place.
        // screenMaxHeight / 2 is integer division. With the numbers above: 360 - (260 + 90) = 10.
        float changeHeight = screenMaxHeight / 2 - (scrollViewChangeHeight / 2 + 90);


        // The X position is set in UI-root local space, on the root's left edge at -screenMaxWidth
        // / 2. The Y and Z values keep their current root-space values. The result is converted
        // back to world space.
        Vector3 temp = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(topLeft.position);
        Vector3 localPos = new Vector3(screenMaxWidth / 2 * -1, temp.y, temp.z);
        topLeft.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(localPos);
        // After snapping to the edge, the column is nudged 62 units to the right and shifted by
        // changeHeight in its own local space.
        topLeft.localPosition = new Vector3(topLeft.localPosition.x + 62, topLeft.localPosition.y + changeHeight,
            topLeft.localPosition.z);
    }

    private void SetUIElement()
    {
        m_midTrans = GetTrans("mid");
        m_curLevelTrans = GetTrans(m_midTrans, "value");
        m_1000Trans = GetTrans(m_midTrans, "1000");
        m_normalTrans = GetTrans(m_midTrans, "normal");

        m_fightTrans = GetTrans("btm_fight");
        m_saodangTrans = GetTrans("btn_saodang");
        m_curCombatValueTrans = GetTrans(GetTrans("bg_zdl"), "label_dangqian");
        m_suggCombatValueTrans = GetTrans(GetTrans("bg_zdl"), "label_tuijian");
        m_hint1Trans = GetTrans("label1");
        m_hint2Trans = GetTrans("label2");
        m_leftTimesTrans = GetTrans(GetTrans("bg_cishu"), "num");
        m_bestLevelTrans = GetTrans(GetTrans("bottomLeft"), "Label");
        m_addBtnTrans = GetTrans("btm_add");
        this.m_scrollViewRootNode = GetTrans("scroll_view_root");
        this.m_scrollViewCS = new List<CScrollConstruct>();
        Transform louItem = GetTrans("louItem");
        // The row template is hidden. The scroll view builds its visible rows from it through the
        // CScrollConstruct.
        SetActive(louItem, false);
        CScrollConstruct louConstruct = new CScrollConstruct(louItem.gameObject, this.m_scrollviewScale, 1);
        m_scrollViewCS.Add(louConstruct);
        this.m_scrollView = new TortaDorScollView(m_scrollViewRootNode, m_scrollViewCS, ScrollViewDirection.SVD_Vertical, null);
        this.m_scrollView.m_hasShowd = false;

        m_centerDiffTrans = GetTrans("centerDiff");
    }
    private void AddVersion1_6_0Node()
    {
        GameObject addNode = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "tongtianta1_6_0", RessStorgeType.RST_Never) as GameObject;
        Transform addNodeTrans = addNode.transform;
        addNodeTrans.parent = GetTrans("animation_ui_root1");
        addNodeTrans.localPosition = Vector3.zero;
        addNodeTrans.localScale = Vector3.one;

        m_centerDiffTrans = GetTrans(addNodeTrans, "centerDiff");
        m_diffFxTrans = GetTrans(addNodeTrans, "fx_ttt_kunnan");
        // The Shura and Diyu effect fields are bound to their matching effect nodes. Everything
        // that toggles them relies on this mapping as it stands.
        m_shuraFxTrans = GetTrans(addNodeTrans, "fx_ttt_xiuluo");
        m_diyuFxTrans = GetTrans(addNodeTrans, "fx_ttt_diyu");
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        // When CheckBtnCanClick refuses, neither the base click handling nor any handler below
        // runs.
        if (!CheckBtnCanClick(gb,false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btm_restart":
                OnClickRestart();
                break;
            case "btm_add":
                OnClickAdd();
                break;
            case "btm_fight":
                OnClickStart();
                break;
            case "btm_rank":
                OnClickRank();
                break;
            case "btn_saodang":
                OnClickSaoDang();
                break;

            case "btn_normal":
                OnClickChangeDiffcult(TowerDifficult.TOWER_NORMAL);
                break;
            case "btn_difficult":
                OnClickChangeDiffcult(TowerDifficult.TOWER_DIFFICULT);
                break;
            case "btn_shura":
                OnClickChangeDiffcult(TowerDifficult.TOWER_SHURA);
                break;
            case "btn_diyu":
                OnClickChangeDiffcult(TowerDifficult.TOWER_DIYU);
                break;
        }

        // This runs for every click that passes the gate. Buff buttons have no fixed names, so
        // they are matched by prefix here instead of in the switch.
        IsClickBuff(gb);
    }

    private bool IsClickBuff(GameObject go)
    {
        string name = go.name;

        // The name must be longer than the prefix: "Btn_buff" alone is skipped. "Btn_buff2" gives
        // 2, which becomes buff index 1, matching the i + 1 naming in RefreshBuffs. Any
        // non-numeric suffix makes int.Parse throw.
        if (name.Length > 8 && name.Substring(0, 8).Equals("Btn_buff"))
        {
            int buffIndex = int.Parse(name.Substring(8));
            OnClickBuff(buffIndex - 1);
            return true;
        }
        return false;
    }

    private bool IsClickLevel(GameObject go)
    {
        string name = go.name;

        // Works like IsClickBuff, but the number after "louItem" is passed to OnClickLevel
        // unchanged, with no -1 offset.
        if (name.Length > 7 && name.Substring(0, 7).Equals("louItem"))
        {
            int levelIndex = int.Parse(name.Substring(7));
            OnClickLevel(levelIndex);
            return true;
        }
        return false;
    }



    void InitWindowDetail()
    {
        // The sweep-success effect is hidden at the start of every redraw. Callers that want it
        // shown must turn it on after this method returns.
        SetFxTransState(1, false);

        InitTopBar();
        RefreshScrollView();
        RefreshBuffs();
        RefreshCurLevelAndFightBtn();
        RefreshSaoDangBtn();
        RefreshLeftTimes();
        RefreshCombatValue();
        RefreshBestLevel();
        RefreshHint1();
        RefreshHint2();
        RefreshAddBtn();
        // Whether the new-difficulty notice appears comes from TowerSys. Only the difficult and
        // shura cases open a dialog.
        DealNewDifficult(TowerSys.Instance.IsHardDifficultyShowed());
    }

    private void SetDifficult()
    {
        // The highest difficulty reached is capped by the function switches and then stored as the
        // current difficulty. This means each opening resets any difficulty chosen earlier with
        // the panel buttons.
        TowerDifficult heightestDifficult = TowerSys.Instance.GetHightestDifficult();

        // 查看修罗模块是否开启,以下是为了处理,在未开启修罗之前,已经扫荡通过修罗的难度
        if (heightestDifficult == TowerDifficult.TOWER_SHURA && !FunctionSwitchSys.Instance.GetFunctionSwitch((int)FunctionResID.TwnShura))
        {
            heightestDifficult = TowerDifficult.TOWER_DIFFICULT;
        }

        // A reached diyu falls back one step, to shura, when the diyu switch is off.
        if (heightestDifficult == TowerDifficult.TOWER_DIYU)
        {
            if (!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitchID.Tower_DiYu))// 当地狱模式开关关闭的时候，则设置难度为修罗
                heightestDifficult = TowerDifficult.TOWER_SHURA;
            else
                heightestDifficult = TowerDifficult.TOWER_DIYU;
        }

        TowerSys.Instance.SetCurDifficult(heightestDifficult);

        // Normal hides the whole difficulty panel and all effects. Diyu shows the panel only when
        // the TownerSura function switch is also on; otherwise it takes the hiding branch too.
        if (heightestDifficult == TowerDifficult.TOWER_DIFFICULT || heightestDifficult == TowerDifficult.TOWER_SHURA
            || (heightestDifficult == TowerDifficult.TOWER_DIYU && FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.TownerSura)))
        {
            SetActive(m_centerDiffTrans, true);
            SetActive(m_diffFxTrans, true);
            SetActive(m_shuraFxTrans, heightestDifficult == TowerDifficult.TOWER_SHURA);
            SetActive(m_diyuFxTrans, heightestDifficult == TowerDifficult.TOWER_DIYU);
            RefreshDifficultBG(heightestDifficult);

            SetLabel(GetTrans(GetTrans(m_centerDiffTrans, "btn_normal"), "diff_label"), TextData.GetText(100204));
            SetLabel(GetTrans(GetTrans(m_centerDiffTrans, "btn_difficult"), "diff_label"), TextData.GetText(100205));
            SetLabel(GetTrans(GetTrans(m_centerDiffTrans, "btn_shura"), "diff_label"), TextData.GetText(100206));
            SetLabel(GetTrans(GetTrans(m_centerDiffTrans, "btn_diyu"), "diff_label"), TextData.GetText(100207));

            // Higher difficulty buttons appear only once reached. Shura shows at shura or diyu,
            // and diyu shows only at diyu. Normal and difficult keep whatever visibility the
            // layout gives them.
            SetActive(GetTrans(m_centerDiffTrans, "btn_shura"), heightestDifficult == TowerDifficult.TOWER_SHURA || heightestDifficult == TowerDifficult.TOWER_DIYU);
            SetActive(GetTrans(m_centerDiffTrans, "btn_diyu"), heightestDifficult == TowerDifficult.TOWER_DIYU);
        }
        else
        {
            SetActive(m_centerDiffTrans, false);
            SetActive(m_diffFxTrans, false);
            SetActive(m_shuraFxTrans, false);
            SetActive(m_diyuFxTrans, false);
        }
    }

    /// <summary>
    /// Gives the chosen difficulty's button the "btn_common_level2" sprite and every other button
    /// "btn_fuben_label2". A value outside the four cases leaves all sprites unchanged.
    /// </summary>
    private void RefreshDifficultBG(TowerDifficult diff)
    {
        if (diff == TowerDifficult.TOWER_NORMAL)
        {
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_normal"), "btn_common_level2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_difficult"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_shura"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_diyu"), "btn_fuben_label2");
        }
        else if (diff == TowerDifficult.TOWER_DIFFICULT)
        {
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_normal"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_difficult"), "btn_common_level2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_shura"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_diyu"), "btn_fuben_label2");
        }
        else if (diff == TowerDifficult.TOWER_SHURA)
        {
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_normal"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_difficult"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_shura"), "btn_common_level2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_diyu"), "btn_fuben_label2");
        }
        else if (diff == TowerDifficult.TOWER_DIYU)
        {
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_normal"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_difficult"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_shura"), "btn_fuben_label2");
            SetSpriteFromSelfAtlas(GetTrans(m_centerDiffTrans, "btn_diyu"), "btn_common_level2");
        }
    }

    private void RefreshAddBtn()
    {
        // The add button shows only when no reset times are left, so buying more is offered only
        // after the free ones are used up.
        SetActive(m_addBtnTrans, TowerSys.Instance.GetResetTimes() <= 0);
    }

    /// <summary>
    /// A coroutine that defers the scroll refresh until the end of the current frame.
    /// </summary>
    private IEnumerator YieldRefreshScrollView()
    {
        yield return new WaitForEndOfFrame();

        RefreshScrollView();
    }

    private void RefreshScrollView()
    {
        m_itemCount = MaxItemCount;
        List<CScrollGet> getList = new List<CScrollGet>();
        // A single request for m_itemCount rows, starting at row 0. The scroll view calls
        // RefreshScrollViewItem once for each row it hands out.
        getList.Add(new CScrollGet(0, m_itemCount, RefreshScrollViewItem));
        Dictionary<int, List<Transform>> result = m_scrollView.GetScrollView(getList, false);
        foreach (KeyValuePair<int, List<Transform>> kvp in result)
        {
            for (int i = 0; i < kvp.Value.Count; i++)
            {
                Transform tsTranborm = kvp.Value[i];
                // Each returned row is pinned to X = 0, keeping its Y and Z, so the rows line up
                // in one column.
                tsTranborm.localPosition = new Vector3(0, tsTranborm.localPosition.y, tsTranborm.localPosition.z);
            }
        }
        m_scrollView.ResetScrollView(true);
        SetDragCameraPos();
    }

    void SetDragCameraPos()
    {
        m_scrollView.ResetCameraPos();

        Camera camera = m_scrollView.GetCamera();
        // Fixed target height. The camera is lowered by the part of it that the drag collider does
        // not cover. For example, with a collider height of 520 the camera moves down by 602 - 520
        // = 82.
        int deltaHeight = 538 + 64;
        BoxCollider boxCollider = camera.transform.GetComponent<BoxCollider>();
        float boxColliderHeight = boxCollider.size.y;
        float destCameraHeight = deltaHeight - boxColliderHeight;
        camera.transform.localPosition = new Vector3(camera.transform.localPosition.x, camera.transform.localPosition.y - destCameraHeight, camera.transform.localPosition.z);
    }

    void RefreshScrollViewItem(Transform trans, int transIndex)
    {
        int curLevel = TowerSys.Instance.GetCurLevel();

        // Near the top of the tower the window is clamped so all rows still fall within the
        // maximum level. With max 100 and current 80, 100 - 80 = 20 is less than 35, so curLevel
        // becomes 100 - 35 + 1 = 66.
        if (TowerSys.Instance.GetMaxLevel() - curLevel < 5 * m_itemCount)
        {
            curLevel = TowerSys.Instance.GetMaxLevel() - 5 * m_itemCount + 1;
        }
        // deltaLevel becomes the distance up to the next multiple of five. For 66: 66 % 5 = 1, so
        // deltaLevel is 4 and the base is 70. A level that is already a multiple of five adds
        // nothing.
        int deltaLevel = curLevel % 5;
        if (deltaLevel != 0)
        {
            deltaLevel = 5 - deltaLevel;
        }
        // Row 0 gets the highest level, and each later row is five levels lower. For base 70: (14
        // + 6 - transIndex) * 5 gives 100 for row 0 and 70 for row 6. Current level 12 with a high
        // max gives 45 down to 15.
        int showIndex = ((curLevel + deltaLevel) / 5 + (m_itemCount - 1) - transIndex) * 5;
        ResTower resTower = TowerSys.Instance.GetTowerConfig(showIndex);
        // A level with no config or an empty reward list leaves the row showing whatever it held
        // before. The same is true when the item is missing.
        if (resTower == null || resTower.reward.Count <= 0)
        {
            return;
        }
        ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(resTower.reward[0].id) as ResItem;

        if (resItem == null)
        {
            return;
        }
        Transform iconItem = GetTrans(trans, "item");
        Transform valueTrans = GetTrans(trans, "value");
        Transform borderTrans = GetTrans(iconItem, "bg");
        Transform numTrans = GetTrans(trans, "num");
        SetItemQulity(borderTrans, resItem);

        LoadIcon(iconItem, resItem.icon);

        SetLabel(valueTrans, showIndex);
        // The count label is shown only for stacks larger than one.
        if (resTower.reward[0].number > 1)
        {
            SetActive(numTrans, true);
            SetLabel(numTrans, "[ffe1ad]" + resTower.reward[0].number);
        }
        else
        {
            SetActive(numTrans, false);
        }

        InitToolShowItem(borderTrans, resItem);
    }

    void RefreshBuffs()
    {
        // Buff i goes to button "Btn_buff" + (i + 1). The layout must contain a button for every
        // buff TowerSys returns.
        List<TowerBuffData> fightBuffs = TowerSys.Instance.GetCurFightBuffs();

        for (int i = 0; i < fightBuffs.Count; i++)
        {
            Transform trans = GetTrans("Btn_buff" + (i + 1));

            RefreshBuff(trans, fightBuffs[i]);
        }
    }

    void RefreshBuff(Transform trans, TowerBuffData tbd)
    {
        ResBuff resBuff = ResourceSys.Instance.GetEntry<ResBuffList>(tbd.m_id) as ResBuff;

        if (resBuff == null)
        {
            return;
        }
        Transform iconTrans = GetTrans(trans, "BuffIcon");
        Transform goTrans = GetTrans(trans, "seleted");
        Transform labelTrans = GetTrans(trans, "BuffLabel");
        Transform selectTrans = GetTrans(trans, "cost");
        Transform numrTrans = GetTrans(selectTrans, "num");

        LoadIcon(iconTrans, resBuff.buffico);
        SetLabel(labelTrans, resBuff.remark);
        // A selected buff shows its selected marker and hides its cost. An unselected buff does
        // the opposite and shows its price.
        SetActive(goTrans, tbd.m_selected);
        SetActive(selectTrans, !tbd.m_selected);

        if (!tbd.m_selected)
        {
            SetLabel(numrTrans, tbd.m_price);
        }
    }

    void RefreshCurLevelAndFightBtn()
    {
        // Once all levels are passed, the level number is replaced by the "1000" node and the
        // fight button is grayed. Otherwise the current level is shown and the button is enabled.
        if (TowerSys.Instance.CheckIsPassAllLevel())
        {
            SetActive(m_1000Trans, true);
            SetActive(m_normalTrans, false);
            SetGray(m_fightTrans, true, true);
        }
        else
        {
            SetActive(m_1000Trans, false);
            SetActive(m_normalTrans, true);
            SetLabel(m_curLevelTrans, TowerSys.Instance.GetCurLevel());
            SetGray(m_fightTrans, false, true);
        }
    }

    void RefreshSaoDangBtn()
    {
        if (TowerSys.Instance.CheckIsPassAllLevel())
        {
            SetGray(m_saodangTrans, true, true);
        }
        else
        {
            SetGray(m_saodangTrans, false, true);
        }
    }

    void RefreshCombatValue()
    {
        // The config for the current level supplies the suggested combat value. The account
        // level's suppress entry supplies the two multipliers.
        ResTower tower = TowerSys.Instance.GetTowerConfig();

        if (tower == null)
        {
            return;
        }

        ResScoreSuppress resScore = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(CAccMgr.Instance.Level) as ResScoreSuppress;

        if (resScore == null)
        {
            return;
        }

        int curCombatValue = TowerSys.Instance.GetCurCombatValue();
        int suggestCombatValue = tower.CP;

        // Red is checked first. With current 1000, red 1 and green 2, a suggestion of 1500 is red
        // (1000 < 1500) and 1500 never reaches the green test. A suggestion of 900 with red 0.8
        // would go on to the green test.
        if (curCombatValue * resScore.red < suggestCombatValue)
        {
            SetLabel(m_suggCombatValueTrans, "[ff0e0e]" + suggestCombatValue);
        }
        else if (curCombatValue * resScore.green > suggestCombatValue)
        {
            SetLabel(m_suggCombatValueTrans, "[05d300]" + suggestCombatValue);
        }
        else
        {
            SetLabel(m_suggCombatValueTrans, "[ffe1ad]" + suggestCombatValue);
        }

        SetLabel(m_curCombatValueTrans, curCombatValue);
    }

    void RefreshLeftTimes(SCPackage msg = null)
    {
        int times = TowerSys.Instance.GetLeftTime();

        // The count is put in front of the text entry without a separator. The msg parameter is
        // not read.
        SetLabel(m_leftTimesTrans, times + TextData.GetText(170016));
    }

    void RefreshBestLevel()
    {
        int bestLevel = TowerSys.Instance.GetBestLevel();
        SetLabel(m_bestLevelTrans, "[05d300]" + TextData.GetText(170001, bestLevel.ToString()));
    }

    void RefreshHint1()
    {
        SetLabel(m_hint1Trans, TextData.GetText(170003, TowerSys.Instance.GetResetLevel().ToString()));
    }

    void RefreshHint2()
    {
        SetLabel(m_hint2Trans, TextData.GetText(170002));
    }

    void OnClickRestart()
    {
        // Restarting at level 1 or lower only shows a tip, before the reset check is even made.
        if (TowerSys.Instance.GetCurLevel() <= 1)
        {
            WindowRoot.ShowTips(TextData.GetText(170047));
            return;
        }

        if (TowerSys.Instance.CheckCanReset())
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(170022, TowerSys.Instance.GetResetLevel().ToString());

            // The reset request is sent only when the user confirms the dialog. The reply redraws
            // the whole window, because level, buffs and counts all change.
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                TowerSys.Instance.ReqReset((msg) =>
                {
                    InitWindowDetail();
                });
            };

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(170023));
        }
    }

    void OnClickAdd()
    {
        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_TowerTime, 0, null, EnumUISounds.UI_Physical_Buy_1);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        // The buy window calls this back on confirm. When more reset times can be bought, the
        // request is sent and the buy window closes. Otherwise the VIP window opens instead.
        BuyDiamondWindow.callback = () =>
        {
            if (TowerSys.Instance.CheckCanBuyResetTimes())
            {
                TowerSys.Instance.ReqBuyTimes((msg) =>
                {
                    InitWindowDetail();
                });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, false, 0);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true, 0, "");
            }
        };
    }

    void OnClickStart()
    {
        // When a card can be chosen, the fight starts only from the card window's OK callback.
        // That path also logs a join event on success.
        if (CCardSys.Instance.CheckCanSelectCard())
        {
            HandleCardSelectWindow.m_okBtnFunc = () =>
            {
                if (m_canClickStartBtn)
                {
                    m_canClickStartBtn = false;

                    TowerSys.Instance.ReqStartFight(false, (msg) =>
                    {
                        m_canClickStartBtn = true;
                        DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_tongTianTa_EX);
                    }, () =>
                    {
                        m_canClickStartBtn = true;
                    });
                    // A fallback that opens the gate again after three seconds, even if neither
                    // reply callback has run yet.
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        m_canClickStartBtn = true;
                    }, 3.0f);
                }
            };

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 18);
        }
        else
        {
            // The path without card selection uses the same gate and timer, but logs no join
            // event.
            if (m_canClickStartBtn)
            {
                m_canClickStartBtn = false;

                TowerSys.Instance.ReqStartFight(false, (msg) =>
                {
                    m_canClickStartBtn = true;
                }, () =>
                {
                    m_canClickStartBtn = true;
                });
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    m_canClickStartBtn = true;
                }, 3.0f);
            }
        }

    }

    void OnClickRank()
    {
        RankSys.Instance.OpenRankWindow(RankEnum.TYPE_TOWER);
    }

    void OnClickBuff(int buffIndex)
    {

        // The old value is read before SelectBuff, so the change can be shown after the new value
        // is redrawn.
        int oldCombatValue = TowerSys.Instance.GetCurCombatValue();

        bool isSelect = TowerSys.Instance.SelectBuff(buffIndex);

        // A failed selection shows a tip and leaves buffs and combat value as they were.
        if (!isSelect)
        {
            WindowRoot.ShowTips(TextData.GetText(170026));
            return;
        }
        RefreshBuffs();
        RefreshCombatValue();

        int newCombatValue = TowerSys.Instance.GetCurCombatValue();

        CombatValue.HandleAttackCombatChange(oldCombatValue, newCombatValue);
    }

    void OnClickSaoDang()
    {
        // Sweeping is refused while the current level is above the best level.
        if (TowerSys.Instance.GetCurLevel() > TowerSys.Instance.GetBestLevel())
        {
            WindowRoot.ShowTips(170040);
            return;
        }

        HandleFirstSaoDangWindow.type = HandleFirstSaoDangWindow.WindowType.TYPE_Tower;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_saodang_ui_window, true);
    }

    void OnClickChangeDiffcult(TowerDifficult diff)
    {
        // Clicking the active difficulty does nothing. Otherwise only the matching effect is
        // shown: the difficult, shura or diyu effect, or none at all for normal.
        if (diff != TowerSys.Instance.GetCurDifficult())
        {
            TowerSys.Instance.SetCurDifficult(diff);
            if (diff == TowerDifficult.TOWER_NORMAL)
            {
                SetActive(m_diffFxTrans, false);
                SetActive(m_shuraFxTrans, false);
                SetActive(m_diyuFxTrans, false);
            }
            else if (diff == TowerDifficult.TOWER_DIFFICULT)
            {
                SetActive(m_diffFxTrans, true);
                SetActive(m_shuraFxTrans, false);
                SetActive(m_diyuFxTrans, false);
            }
            else if (diff == TowerDifficult.TOWER_SHURA)
            {
                SetActive(m_diffFxTrans, false);
                SetActive(m_shuraFxTrans, true);
                SetActive(m_diyuFxTrans, false);
            }
            else if (diff == TowerDifficult.TOWER_DIYU)
            {
                SetActive(m_diffFxTrans, false);
                SetActive(m_shuraFxTrans, false);
                SetActive(m_diyuFxTrans, true);
            }
            RefreshDifficultBG(diff);
            // InitWindowDetail does not call SetDifficult, so the difficulty chosen here stays in
            // place while everything is redrawn for it.
            InitWindowDetail();
        }
    }

    void OnClickLevel(int levelIndex)
    {

    }

    private void DealNewDifficult(bool isShowWindow)
    {
        if (isShowWindow)
        {
            if (TowerSys.Instance.GetHightestDifficult() == TowerDifficult.TOWER_DIFFICULT)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(170046);

                HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    // Confirming the notice clears the new-difficulty flag and stores "false" as
                    // the locker state. The notice then does not show again on the next opening.
                    TowerSys.Instance.m_hasNewDifficult = false;
                    TowerSys.Instance.SetHardDifficultyLockerState("false");
                };

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
            }
            else if (TowerSys.Instance.GetHightestDifficult() == TowerDifficult.TOWER_SHURA)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(170046);

                HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    TowerSys.Instance.m_hasNewDifficult = false;
                    TowerSys.Instance.SetShuraDifficultyLockerState("false");
                };

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
            }
        }
    }

    private void DealWindowEvent(int eventType)
    {
        int type = eventType;
        switch (type)
        {
            // Code 1 redraws, then shows the sweep-success effect for two seconds. The effect must
            // be turned on after InitWindowDetail, which hides it. Code 2 only redraws, and any
            // other code is ignored.
            case 1:
                InitWindowDetail();
                SetFxTransState(1, true);

                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    SetFxTransState(1, false);
                }, 2);
                break;
            case 2:
                InitWindowDetail();
                break;
            default:
                break;
        }
    }

    protected override void OnFucus()
    {
    }


    void SetFxTransState(int id, bool state)
    {
        int fxID = id;
        // Only id 1 is mapped, to the sweep-success effect node. Other ids change nothing.
        switch (fxID)
        {
            case 1:
                SetActive(GetTrans("fx_saodang_chenggong"), state);
                break;
            default:
                break;
        }
    }
    #endregion
}
