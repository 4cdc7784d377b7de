/*
 * Drives the fight HUD's transient pieces: tutorial cut-scene highlights, the combo counter popup,
 * auto-battle mode display, UI hiding during peerless and cut-scene moments, QTE visuals, monster
 * chat bubbles and summon-card calls. Tutorial steps lift one control above a mask by adding 1000
 * to NGUI depths, and a matching step subtracts the same 1000, so raise and lower calls must come
 * in pairs with the same id. The combo counter lives in m_comboSum and m_comboLastTime:
 * AddComboPopup counts hits and CheckComboPopup ends the combo after 1.2 s of game time, then
 * slides the popup away 20 units per call. The summon-card timer m_calledCardDispearTime is set
 * when a call succeeds, shown as a fill bar by UpdateCalledCardLeftTime, and pushed forward while
 * m_isPeerlessTime is set.
 */
using System.Collections;
using System.Collections.Generic;

using System;
using UnityEngine;
public partial class HandlePlayWindow : WindowRoot
{
    #region 技能按钮控制

    /// <summary>
    /// 选择攻击
    /// </summary>
    void HandleDisPlayAttack()
    {
        // Runs the shared left-side reset first, then shows the attack group and hides the defense
        // button.
        HandleDisPlayLeft();
        SetActive(attackRoot, true);
        SetActive(defenseBtn, false);
    }


    /// <summary>
    /// 选择攻击1
    /// </summary>
    void HandleDisPlayAttackSkill()
    {
        HandleDisPlayLeft();
        SetActive(peerlessRoot, true);
        SetActive(mainHandRoot, true);
        SetActive(offHandRoot, true);
        // This check runs after the three roots are shown, so on a pre-publish build it turns the
        // peerless root back off while the hand roots stay visible.
        if (TortadorVersion.Instance.CheckIsPrePublish())
        {
            SetActive(peerlessRoot, false);
        }
    }
    #endregion


    /// <summary>
    /// Each guarded node gets a new UIPanel component added on every call; the null checks only
    /// skip nodes whose field is unset.
    /// </summary>
    void HandleCutSceneEnd()
    {
        if (playWin_top_left != null)
        {
            playWin_bot_left.gameObject.AddComponent<UIPanel>();
        }

        if (t_bottom_right != null)
        {
            t_bottom_right.gameObject.AddComponent<UIPanel>();
        }

        if (moveJoystic != null)
        {
            moveJoystic.gameObject.AddComponent<UIPanel>();
        }
    }

    /// <summary>
    /// 切换主界面UI
    /// </summary>
    /// <param name="id">类型</param>
    /// 1 移动
    /// 2 攻击
    /// 3 技能
    /// 4 翻滚
    /// 5 投扔
    void HandleCutSceneMask(int id, GameObject obj)
    {
        // Ids 1 to 4 show the mask and pause the level; id 5 (stone throw) leaves the mask hidden
        // and the level running.
        if (id != 5)
        {
            SetActive(cutSceneMaskRoot, true);
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause, true);
        }
        // Each id here has a matching undo in HandleCutScenePause with the same id; an id outside
        // 1 to 5 only gets the mask and pause above.
        switch (id)
        {
            case 1:
                MoveEasyJoyTotop(EnumText.ET_CutSceneTeachMoveKey);
                break;
            case 2:
                MoveAttackButtonTop(EnumText.ET_CutSceneTeachAttack);
                break;
            case 3:
                MoveSkil1ToUp(EnumText.ET_CutSceneTeachSkill);
                break;
            case 4:
                MoveRollToTop(EnumText.ET_CutSceneTeachRoll);
                break;
            case 5:
                MoveTeachFrameToPos(obj);
                break;
        }
    }

    /// <summary>
    /// Shows the stone-throw tip, then starts WaitForStoneBack by its string name, so renaming that
    /// method makes this call find nothing.
    /// </summary>
    void MoveTeachFrameToPos(GameObject obj)
    {
        SetTeachTipAnim(true, EnumText.ET_CutSceneTeachStoneThrow);
        StartCoroutine("WaitForStoneBack");
    }

    IEnumerator WaitForStoneBack()
    {
        // The coroutine reaches yield break in its first step, so these steps run during the
        // StartCoroutine call itself. They are the same steps as MoveStonToDown: the frame's
        // collider is disabled, the frame and tip are hidden and the scale is set to 1.1.
        Transform trans = TortaDorUITools.GetTrans(frame_click, "frame");
        trans.GetComponent<BoxCollider>().enabled = false;
        SetTeachFrameFighter(false);
        SetTeachTipAnim(false, EnumText.ET_NONE);
        SetTecahScale(1.1f);
        yield break;
    }

    /// <summary>
    /// Also written by HandleOrgonUIHide, which stores the inverse of its flag here.
    /// </summary>
    void HandleCutSceneAnimState(bool state)
    {
        m_isCutSceneAnimState = state;
    }

    void HandleCutScenePause(int pauseId)
    {
        // Whatever the id, the mask is hidden and the level moves to monster standby. The switch
        // then reverses the raise done by HandleCutSceneMask for the same id.
        SetActive(cutSceneMaskRoot, false);
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        switch (pauseId)
        {
            case 1:
                MoveEasyJoyToDown();
                break;
            case 2:
                ResetAttackButton();
                break;
            case 3:
                DelSkill1ToDown();
                break;
            case 4:
                MoveRollToDown();
                break;
            case 5:
                MoveStonToDown();
                break;
        }
    }

    void MoveStonToDown()
    {
        Transform trans = TortaDorUITools.GetTrans(frame_click, "frame");
        trans.GetComponent<BoxCollider>().enabled = false;
        SetTeachFrameFighter(false);
        SetTeachTipAnim(false, EnumText.ET_NONE);
        SetTecahScale(1.1f);
    }

    /// <summary>
    /// Lifts every sprite, widget and label under the defense button by 1000 so it draws above the
    /// mask. It also marks the roll step and disables the joystick so only the roll control
    /// responds. MoveRollToDown reverses this.
    /// </summary>
    void MoveRollToTop(EnumText teachText)
    {
        AddUIDepth(defenseBtn);
        SetFrameFightTarget(defenseBtn);
        SetTeachFrameFighter(true);
        m_isRollButton = true;
        SetTeachTipAnim(true, teachText);
        SetTecahScale(0.4f);
        moveJoystic.GetComponent<EasyJoystick>().enable = false;
    }

    void MoveRollToDown()
    {
        // Subtracts the 1000 added in MoveRollToTop; an unmatched call leaves the button 1000 off
        // its normal depth.
        DelUIDepth(defenseBtn);
        SetFrameFightTarget(defenseBtn);
        SetTeachFrameFighter(false);
        moveJoystic.GetComponent<EasyJoystick>().enable = true;
        SetTeachTipAnim(false, EnumText.ET_NONE);
        SetTecahScale(0.4f);
    }

    void MoveEasyJoyTotop(EnumText teachText)
    {
        // The joystick's touch texture is saved in joyTexture and cleared while the tutorial frame
        // covers it. Pair this with MoveEasyJoyToDown, which puts the saved texture back.
        EasyJoystick tmpStick = moveJoystic.GetComponent<EasyJoystick>();
        joyTexture = tmpStick.touchTexture;
        tmpStick.touchTexture = null;
        AddUIDepth(joystickBtn);
        SetFrameFightTarget(joystickBtn);
        SetTeachFrameFighter(true);
        SetTeachTipAnim(true, teachText);
        SetTecahScale(0.8f);
    }

    void MoveEasyJoyToDown()
    {
        DelUIDepth(joystickBtn);
        SetFrameFightTarget(joystickBtn);
        SetTeachFrameFighter(false);
        EasyJoystick tmpStick = moveJoystic.GetComponent<EasyJoystick>();
        // Restores the texture saved by MoveEasyJoyTotop.
        tmpStick.touchTexture = joyTexture;
        SetTeachTipAnim(false, EnumText.ET_NONE);
        SetTecahScale(0.8f);
    }

    void MoveSkil1ToUp(EnumText teachText)
    {
        // Same pattern as the roll step: raise depth, mark the skill step, lock the joystick, then
        // frame and tip the skill button.
        AddUIDepth(skill1Root);
        m_isSkill1Button = true;
        moveJoystic.GetComponent<EasyJoystick>().enable = false;
        SetFrameFightTarget(skill1Root);
        SetTeachFrameFighter(true);
        SetTeachTipAnim(true, teachText);
        SetTecahScale(0.4f);
    }

    void DelSkill1ToDown()
    {
        // Undoes MoveSkil1ToUp's depth raise and unlocks the joystick.
        DelUIDepth(skill1Root);
        moveJoystic.GetComponent<EasyJoystick>().enable = true;
        SetFrameFightTarget(skill1Root);
        SetTeachFrameFighter(false);
        SetTeachTipAnim(false, EnumText.ET_NONE);
        SetTecahScale(0.4f);
    }

    void MoveAttackButtonTop(EnumText teachText)
    {
        // Only four named pieces are raised here, not the whole subtree: btn_bg under attackRoot,
        // bg1 under attackBtn, attackBtn's own widget and, if present, bg1 under the defense
        // button. For example, a sprite at depth 5 becomes 1005.
        Transform btnBg = TortaDorUITools.GetTrans(attackRoot, "btn_bg");
        btnBg.GetComponent<UISprite>().depth += 1000;
        Transform btn_bg1 = TortaDorUITools.GetTrans(attackBtn, "bg1");
        btn_bg1.GetComponent<UISprite>().depth += 1000;
        attackBtn.GetComponent<UIWidget>().depth += 1000;
        Transform bg1 = TortaDorUITools.GetTrans(defenseBtn, "bg1");
        if (bg1 != null)
        {
            bg1.GetComponent<UISprite>().depth += 1000;
        }
        moveJoystic.GetComponent<EasyJoystick>().enable = false;
        m_isCutSceneAttack = true;
        SetFrameFightTarget(attackBtn);
        SetTeachFrameFighter(true);
        SetTeachTipAnim(true, teachText);
        SetTecahScale(0.6f);
    }

    void ResetAttackButton()
    {
        // Subtracts 1000 from the same four pieces MoveAttackButtonTop raised, so the two must run
        // as a pair.
        Transform btnBg = TortaDorUITools.GetTrans(attackRoot, "btn_bg");
        btnBg.GetComponent<UISprite>().depth -= 1000;
        Transform btn_bg1 = TortaDorUITools.GetTrans(attackBtn, "bg1");
        btn_bg1.GetComponent<UISprite>().depth -= 1000;
        Transform bg1 = TortaDorUITools.GetTrans(defenseBtn, "bg1");
        attackBtn.GetComponent<UIWidget>().depth -= 1000;
        if (bg1 != null)
        {
            bg1.GetComponent<UISprite>().depth -= 1000;
        }
        moveJoystic.GetComponent<EasyJoystick>().enable = true;
        SetFrameFightTarget(attackBtn);
        SetTeachFrameFighter(false);
        SetTeachTipAnim(false, EnumText.ET_NONE);
        SetTecahScale(0.6f);
    }

    #region UIDepth设置
    void AddUIDepth(Transform trans)
    {
        // GetComponentsInChildren includes trans itself and skips inactive children, so the set of
        // active nodes should not change between this and DelUIDepth. NGUI's UISprite and UILabel
        // derive from UIWidget, so each is also hit by the UIWidget loop. A sprite at depth 10
        // therefore ends at 2010, and DelUIDepth takes off the same two steps.
        foreach (UISprite tmpSpr in trans.GetComponentsInChildren<UISprite>())
        {
            tmpSpr.depth += 1000;
        }
        foreach (UIWidget tmpWg in trans.GetComponentsInChildren<UIWidget>())
        {
            tmpWg.depth += 1000;
        }
        foreach (UILabel tmpLb in trans.GetComponentsInChildren<UILabel>())
        {
            tmpLb.depth += 1000;
        }
    }

    void DelUIDepth(Transform trans)
    {
        // The exact reverse of AddUIDepth, with the same double step for sprites and labels.
        foreach (UISprite tmpSpr in trans.GetComponentsInChildren<UISprite>())
        {
            tmpSpr.depth -= 1000;
        }
        foreach (UIWidget tmpWg in trans.GetComponentsInChildren<UIWidget>())
        {
            tmpWg.depth -= 1000;
        }
        foreach (UILabel tmpLb in trans.GetComponentsInChildren<UILabel>())
        {
            tmpLb.depth -= 1000;
        }
    }



    #endregion
    /// <summary>
    /// 隐藏UI
    /// </summary>
    /// <param name="isHide"></param>
    void HandleOrgonUIHide(bool isHide)
    {
        // A true value activates the four corner roots and enables the joystick; false hides and
        // disables them. The cut-scene animation flag is set to the opposite value.
        NGUITools.SetActive(GetTrans("topRight").gameObject, isHide);
        NGUITools.SetActive(GetTrans("topLeft").gameObject, isHide);
        NGUITools.SetActive(GetTrans("bottom_left").gameObject, isHide);
        NGUITools.SetActive(GetTrans("bottom_right").gameObject, isHide);
        GetTrans("Move Joystick").GetComponent<EasyJoystick>().enable = isHide;
        m_isCutSceneAnimState = !isHide;
    }

    void SetActiveBloodBG(Transform trans)
    {
        // Unity's integer Random.Range excludes the upper bound, so this yields 1, 2 or 3. Exactly
        // one of the three blood sprites is shown and the other two are hidden.
        int nAppear = UnityEngine.Random.Range(1, 4);
        if (nAppear == 1)
        {
            SetActive(GetTrans(trans, "Sprite1"), true);
            SetActive(GetTrans(trans, "Sprite2"), false);
            SetActive(GetTrans(trans, "Sprite3"), false);
        }
        else if (nAppear == 2)
        {
            SetActive(GetTrans(trans, "Sprite1"), false);
            SetActive(GetTrans(trans, "Sprite2"), true);
            SetActive(GetTrans(trans, "Sprite3"), false);
        }
        else if (nAppear == 3)
        {
            SetActive(GetTrans(trans, "Sprite1"), false);
            SetActive(GetTrans(trans, "Sprite2"), false);
            SetActive(GetTrans(trans, "Sprite3"), true);
        }
    }

    void SetComboLabel(Transform trans, int sum)
    {
        int nLabelScale = sum / 10 + 1;
        nLabelScale = nLabelScale > 5 ? 5 : nLabelScale;

        // The label text is read from m_comboSum; the only caller here passes that same field as
        // sum.
        SetLabel(GetTrans(trans, "Label"), m_comboSum.ToString());
        SetActiveBloodBG(GetTrans(trans, "Blood_bg"));
    }

    void AddComboPopup(bool is_punched = false)
    {
        // In cut-scene and PVE team games this returns before the punched branch, so neither
        // counting nor reset happens there.
        if (GameState.m_currentGameType == GameType.TYPE_CutScene ||
            GameState.m_currentGameType == GameType.TYPE_PveTeam)
            return;
        // Taking a hit does not count; it forces the combo to end at once through CheckComboPopup.
        if (is_punched)
        {
            CheckComboPopup(is_punched);
            return;
        }
        Transform comboPopupRoot = GetTrans("ComboPopupRoot");
        Transform tmpPanel;
        SetActive(comboPopupRoot, true);
        SetActive(GetTrans(comboPopupRoot, "leave_node"), true);
        // Snaps the leave node back to the origin and clears m_isComboLeave, so a slide-out still
        // in progress is cancelled by a new hit.
        GetTrans(comboPopupRoot, "leave_node").localPosition = Vector3.zero;
        m_isComboLeave = false;

        // The panel choice is made before the increment: the first hit of a combo uses First_show
        // and later hits use Continue_show.
        if (m_comboSum == 0)
        {
            tmpPanel = GetTrans(comboPopupRoot, "First_show");
            SetActive(GetTrans(comboPopupRoot, "Continue_show"), false);
        }
        else
        {
            tmpPanel = GetTrans(comboPopupRoot, "Continue_show");
            SetActive(GetTrans(comboPopupRoot, "First_show"), false);
        }
        //获得连击摆放位置
        if (m_comboSum < 999)
        {
            // Caps the count at 999 so the number never needs a fourth digit.
            m_comboSum++;
        }
        // Shifts the number by its digit count: 1 to 9 gives 0, 10 to 99 gives 60, 100 to 999
        // gives 120. For example, a count of 42 puts adapt_node at x = 60.
        int nInternalSpace = 0;
        if (m_comboSum > 99)
        {
            nInternalSpace = 120;
        }
        else if (m_comboSum > 9)
        {
            nInternalSpace = 60;
        }
        GetTrans(comboPopupRoot, "adapt_node").localPosition = new Vector3(nInternalSpace, 0, 0);
        if (tmpPanel == null)
        {
            // A missing panel is only logged; the calls below still receive the null transform.
            CDebug.LogError("get null combo panel");
        }
        SetActive(tmpPanel, true);

        SetComboLabel(tmpPanel, m_comboSum);
        PlayTweensInChildren(tmpPanel, true);
        // Stamps the hit time that CheckComboPopup measures the 1.2 s timeout against.
        m_comboLastTime = GameRoot.m_gameTime;
    }

    void CheckComboPopup(bool is_punched = false)
    {
        // The combo ends when 1.2 s of game time pass with a nonzero count, or on a hit taken. For
        // example, a last hit at 10.0 and a check at 11.3 gives 1.3 ≥ 1.2. The count is reported
        // to the fight stats before it is zeroed, so a punch with no combo reports 0.
        if (((GameRoot.m_gameTime - m_comboLastTime) >= 1.2f && m_comboSum != 0) || is_punched)
        {
            GameRoot.GetGameSystem<CFightInfoSys>().updateStrikeNum(m_comboSum);
            m_comboSum = 0;
            m_isComboLeave = true;
        }
        // Each call moves the node 20 units left until x reaches −400. Starting from 0, the node
        // gets there after 20 calls and is hidden on the 21st, so this must be called repeatedly
        // to finish.
        if (m_isComboLeave)
        {
            Transform leaveNode = GetTrans(GetTrans("ComboPopupRoot"), "leave_node");
            if (leaveNode.localPosition.x > -400.0f)
            {
                Vector3 tmpPos = leaveNode.localPosition;
                tmpPos.x -= 20f;
                leaveNode.localPosition = tmpPos;
            }
            else
            {
                SetActive(leaveNode, false);
                m_isComboLeave = false;
            }
        }
    }

    /// <summary>
    /// 自动战斗
    /// </summary>
    void HandleAutoBtn()
    {
        // The gate only restricts dungeon fights. After the mode-change event is added, the button
        // art and weapon state are refreshed and AutoAttackSys's current type, as read at that
        // point, is saved as the dungeon fight method.
        if (CheckFuBenPassIsOpen())
        {
            m_eventSystem.AddEventNow(EEventType.ChangeAutoAttackType, true);
            SetAutoAttackEffect();
            ChangeWeaponState();
            GameRoot.GetGameSystem<CFuBenSys>().saveFuBenFightMethod(AutoAttackSys.instance.m_currentAAT);
        }

    }

    bool CheckFuBenPassIsOpen()
    {
        // Outside dungeon fights this returns true. Inside one, a level that forbids auto-fight
        // opens the error window; text 3413 is filled with the level that unlocks semi-automatic
        // combat.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
        {
            if (!GameRoot.GetGameSystem<CFuBenSys>().CheckCurrentLevelIsCanAutoFight())
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(3413,OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SemiAutomaticComba).ToString());                
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 全自动
    /// </summary>
    void HandleAutoReleaseBtn()
    {
        // Full auto is allowed either by the VIP check or when the player's level reaches the
        // unlock level. For example, an unlock level of 30 and player level 30 pass. Otherwise tip
        // 3412 is shown with the VIP level that opens it.
        if (VipSys.Instance.CheckCanAutoRelease() || OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FullyAutomaticCombat) <= CPlayer.GetSelf().m_level)
        {
            m_eventSystem.AddEventNow(EEventType.ChangeAutoAttackType, false);
            GameRoot.GetGameSystem<CFuBenSys>().saveFuBenFightMethod(AutoAttackSys.instance.m_currentAAT);
        }
        else
            WindowRoot.ShowTips(TextData.GetText(3412, VipSys.Instance.GetFunctionOpenLv(EnumText.ET_vipAutoRelease).ToString()));
    }

    public void SetAutoAttackEffectDetail(AutoAttackSys.AutoAttackType type)
    {
        // The normal and world-boss auto buttons are always updated together so both show the same
        // mode.
        Transform trans = GetTrans(GetTrans("Autobtn"), "btn_bg");
        Transform worldBossTrans = GetTrans(GetTrans("worldBoss_Autobtn"), "btn_bg");

        switch (type)
        {

            // Manual mode shows the whole hand root again but keeps defensebg2 hidden, removes the
            // auto root and both auto effects, and collapses the skill tray.
            case AutoAttackSys.AutoAttackType.AAT_None:
                SetSprite(trans, "btn_fight_manual");
                SetSprite(worldBossTrans, "btn_fight_manual");
                SetAllActive(GetTrans("handRoot"));
                SetActive(TortaDorUITools.GetTrans(GetTrans("handRoot"), "defensebg2"), false);
                SetActive(GetTrans("autoRoot"), false);
                SetActive(GetTrans("autoFx"), false);
                SetActive(GetTrans("worldBoss_autoFx"), false);
                ShowAutoEffect(false);
                m_isInAutoAttack = false;
                break;
            // Half auto and full auto differ here only in whether fx_zidongshifang is shown.
            case AutoAttackSys.AutoAttackType.AAT_HalfAuto:
                SetSprite(trans, "btn_fight_auto");
                SetSprite(worldBossTrans, "btn_fight_auto");
                SetAllActive(GetTrans("autoRoot"));
                SetAutoRallButton();
                SetActive(GetTrans("fx_zidongshifang"), false);
                SetActive(GetTrans("autoFx"), true);
                SetActive(GetTrans("worldBoss_autoFx"), true);
                ShowAutoEffect(true);
                m_isInAutoAttack = true;
                break;
            case AutoAttackSys.AutoAttackType.AAT_Auto:
                SetSprite(trans, "btn_fight_auto");
                SetSprite(worldBossTrans, "btn_fight_auto");
                SetAllActive(GetTrans("autoRoot"));
                SetAutoRallButton();
                SetActive(GetTrans("fx_zidongshifang"), true);
                SetActive(GetTrans("autoFx"), true);
                SetActive(GetTrans("worldBoss_autoFx"), true);
                ShowAutoEffect(true);
                m_isInAutoAttack = true;
                break;
        }
    }

    void SetAutoAttackEffect()
    {
        AutoAttackSys.AutoAttackType tempType;
        //公会首领战关闭自动挂机
        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            tempType = AutoAttackSys.AutoAttackType.AAT_None;
        else
            tempType = AutoAttackSys.instance.m_currentAAT;
        SetAutoAttackEffectDetail(tempType);
    }


    void SetAutoRallButton()
    {
        // In either auto mode the manual attack button and its attack-defense background are
        // hidden, and defensebg2 under defenseRoot is shown in their place.
        SetActive(GetTrans("attackBtn"), false);
        SetActive(TortaDorUITools.GetTrans(GetTrans("attDefenseRoot"), "btn_bg"), false);
        SetActive(TortaDorUITools.GetTrans(GetTrans("defenseRoot"), "defensebg2"), true);
    }

    void InitAutoEffect()
    {

        // Only manual mode does anything: tweens with a 0.2 s duration under bt_right are snapped
        // to their start positions without playing.
        AutoAttackSys.AutoAttackType type = AutoAttackSys.instance.m_currentAAT;
        switch (type)
        {
            case AutoAttackSys.AutoAttackType.AAT_None:
                TweenPosition[] nTps = GetTrans("bt_right").GetComponentsInChildren<TweenPosition>();
                for (int i = 0; i < nTps.Length; i++)
                {
                    if (nTps[i].duration == .2f)
                    {
                        nTps[i].transform.localPosition = nTps[i].from;
                    }
                }
                break;
        }

    }
    /// <summary>
    /// 技能部分打开底框
    /// </summary>
    /// <param name="forward"></param>
    void ShowAutoEffect(bool forward)
    {



        //isFrom true代表正播放
        if (isFrom && !forward)
            return;
        // With the check above, the method only goes on when forward equals isFrom. It then flips
        // isFrom, so a second call in the same direction returns early.
        if (!isFrom)
        {
            if (forward)
                return;
        }

        TweenPosition[] nTps = GetTrans("bt_right").GetComponentsInChildren<TweenPosition>();

        for (int i = 0; i < nTps.Length; i++)
        {
            // GetComponentsInChildren also returns bt_right's own tween; that one is skipped, and
            // only tweens with a 0.2 s duration are driven.
            if (nTps[i].transform.name != "bt_right" && nTps[i].duration == .2f)
            {
                if (forward)
                {                    
                    nTps[i].PlayForward();
                }
                else
                {
                    nTps[i].PlayReverse();
                }
            }
        }
        // If no tweens were found the flag stays as it was, so a later call in the same direction
        // tries again.
        if (nTps.Length != 0)
        {
            isFrom = !isFrom;
        }


    }

    /// <summary>
    /// 半秒时状态
    /// </summary>
    /// <param name="state"></param>
    /// <param name="isStrop"></param>
    void HandleBoomTimeUI(bool state = false, bool isStrop = false)
    {
        // A false state hides the four corner roots and the joystick, and true shows them.
        // BossRoot is left alone in expedition games or when isStrop is set.
        SetActive(GetTrans("bt_right"), state);
        SetActive(GetTrans("bt_left"), state);
        SetActive(GetTrans("top_right"), state);
        SetActive(GetTrans("top_left"), state);
        if (GameState.GetGameType() != GameType.TYPE_Expedition && !isStrop)
        {
            SetActive(GetTrans("BossRoot"), state);
        }
        SetActive(GetTrans("Move Joystick"), state);
        // In convoy games NPC_root is only ever hidden here, never shown again by this method.
        if (GameState.GetGameType() == GameType.TYPE_Convoy && state == false)
            SetActive(GetTrans("NPC_root"), state);
    }


    void HandleHideUI()
    {
        // Plays each corner root's TweenPosition forward; HandleRecoveryUI plays the same tweens
        // in reverse to bring them back.
        PlayTweenPos(GetTrans("bt_right"));
        PlayTweenPos(GetTrans("bt_left"));
        PlayTweenPos(GetTrans("top_right"));
        PlayTweenPos(GetTrans("top_left"));
        PlayTweenPos(stars_result);
        SetActive(GetTrans("Move Joystick"), false);       
        HideDoorFlag(false);
    }

    void HandlePeerless()
    {
        HandleHideUI();
        // While this flag is set, UpdateCalledCardLeftTime keeps pushing the card's disappear time
        // forward.
        m_isPeerlessTime = true;
    }

    void HandleRecoveryUI()
    {
        PlayTweenPos(GetTrans("bt_right"), false);
        PlayTweenPos(GetTrans("bt_left"), false);
        PlayTweenPos(GetTrans("top_right"), false);
        PlayTweenPos(GetTrans("top_left"), false);        
        PlayTweenPos(stars_result, false);
        SetActive(GetTrans("Move Joystick"), true);
        // After the corners return, HP, rage and (outside tower games) boss HP are refreshed.
        UpdateHP(true);
        UpdateRage();
        if (GameState.GetGameType() != GameType.TYPE_Tower)
        {
            InitBossHP();
        }
        HideDoorFlag(true);
    }

    void HandlePeerlessEnd()
    {
        HandleRecoveryUI();
        m_isPeerlessTime = false;
    }

    void PlayTweenPos(Transform trans, bool forward = true)
    {
        // The transform must carry a TweenPosition; the result is used without a check.
        TweenPosition tp = trans.GetComponent<TweenPosition>();
        if (forward)
        {
            tp.PlayForward();
        }
        else
        {
            tp.PlayReverse();
        }
    }

    /// <summary>
    /// 过场的时候隐藏宝箱物体
    /// </summary>
    void HideDoorFlag(bool isHide)
    {
        // A true value shows every door flag and false hides them.
        foreach (var tmp in m_doorFlagList)
        {
            NGUITools.SetActive(tmp.Value.gameObject, isHide);
        }
    }
    void HandlePVECutSceneTime(bool isActive)
    {
        // Cut-scene start and end reuse the peerless hide and recover paths, including the
        // card-timer freeze.
        if (isActive)
        {
            HandlePeerless();
        }
        else
        {
            HandlePeerlessEnd();
        }
    }


    void HandleQTEStart()
    {
        SetActive(GetTrans("qteRoot"), true);
        // The guide wait only starts when the QTE guide trigger is pending. After 0.7 s it turns
        // off the camera's look-at-creature flag for the QTE.
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.TriggerQTE)) 
        {
            StartCoroutine(WaitForQTEParticle());
        }
    }

    IEnumerator WaitForQTEParticle()
    {
        yield return new WaitForSeconds(0.7f);
        CTouchSys.Instance.m_isCameraLookAtCreatureForQTE = false;
    }

    void HandleQTEEnd()
    {
        SetActive(GetTrans("qteRoot"), false);
    }

    void HandleQTEPause(bool isPause)
    {
        Transform trans = GetTrans("qteRoot");
        // Pause and resume only act while qteRoot is active; an inactive root leaves its particles
        // untouched.
        if (NGUITools.GetActive(trans.gameObject))
        {
            ParticleSystem[] particleArray = trans.GetComponentsInChildren<ParticleSystem>();
            if (isPause)
            {
                for (int i = 0; i < particleArray.Length; i++)
                {
                    particleArray[i].Pause();
                }
            }
            else
            {
                for (int i = 0; i < particleArray.Length; i++)
                {
                    particleArray[i].Play();
                }
            }
        }
    }

    void InitFx()
    {
        SetActive(GetTrans("autoFx"), false);
        SetActive(GetTrans("worldBoss_autoFx"), false);
        SetActive(GetTrans("fx_bossbengkui"), false);
        
        SetActive(GetTrans("fx_nuqiman"), false);
        SetActive(GetTrans("fx_zidongshifang"), false);
    }
    void AddMonsterChat(Creature creature, MonsterData monsterData)
    {
        // Each creature has at most one bubble; a second call while its entry exists does nothing.
        if (!m_monsterChatDic.ContainsKey(creature))
        {

            GameObject monsterChatGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "monsterChatItem", RessStorgeType.RST_Never, false);
            SetAllActive(monsterChatGB.transform);
            // Unity keeps world scale when the parent changes, so local scale is reset to one
            // after reparenting.
            monsterChatGB.transform.parent = GetTrans("monsterHPList");
            monsterChatGB.transform.localScale = Vector3.one;
            SetLabel(monsterChatGB.transform, monsterData.m_chatContent);
            // Sizes the background around the text label with the given edge padding.
            WindowRoot.AutoSetBgScale(GetTrans(monsterChatGB.transform, "backBG"), GetTrans(monsterChatGB.transform, "value"), new Vector4(16, 15, 16, 50), false);
            UITweener tween = monsterChatGB.GetComponent<UITweener>();
            if (tween != null)
            {
                tween.ResetToBeginning();
                tween.enabled = true;
                tween.onFinished.Clear();
                // When the tween finishes, the bubble is hidden and the creature's entry removed,
                // which lets the creature chat again. If the prefab has no tweener, the entry is
                // never removed.
                tween.onFinished.Add(new EventDelegate(() =>
                {
                    SetActive(monsterChatGB.transform, false);
                    if (m_monsterChatDic.ContainsKey(creature))
                    {
                        m_monsterChatDic.Remove(creature);
                    }
                }));
            }
            m_monsterChatDic.Add(creature, monsterChatGB);
        }
    }

    void UpdateMonsterChat()
    {
        // Repositions every live bubble over its creature, using the HP head-icon placement.
        foreach (var item in m_monsterChatDic)
        {
            Creature creature = item.Key;
            Transform trans = item.Value.transform;
            SetPos(creature, trans, HeadIconType.HP);
        }
    }

    void SetCardFightEffectState(bool isState)
    {
        m_isInBossFight = isState;
    }

    #region 召唤卡相关

    void HandleClickCall(GameObject gb)
    {
        // In real-time PVP, a player who may not attack gets tip 182098 and nothing else happens.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState() && !RealTimePVPSys.Instance.m_data.CheckSelfCanAttack())
        {
            ShowTips(182098);
            return;
        }

        EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad);
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        // In 3v3 no card is called; buffs are added and slot "4" gets a cooldown whose two values
        // are both constant 806081.
        if (RealTimePVPSys.Instance.CheckIs3V3())
        {
            CBattlePVPSys.Instance.AddBuffLs(806082, 806091);
            ((PlayerController)CPlayer.GetSelf().m_player.m_fightLogic).AddCD("4", ConstantsData.GetValue(806081), ConstantsData.GetValue(806081));
            return;
        }
        // With no callable cards nothing happens; otherwise DoubleClickCall checks the click again
        // and calls the first card.
        if (CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0)
        {
            return;
        }
        DoubleClickCall(gb);
        //显示界面高亮

        TriggerNewPlayerGuideBtn("skill4Btn");

    }

    void CallCardCreature(Transform trans)
    {
        // The number before the first underscore in the node name is the slot, shifted by three
        // minus the count of callable cards. For example, "2_x" with 2 callable cards gives 2 − 1
        // = 1. A name whose prefix is not a number makes int.Parse throw.
        string[] split = trans.name.Split('_');
        int index = int.Parse(split[0]) - (3 - CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count);
        SucCallCard(index);
    }

    void DoubleClickCall(GameObject gb)
    {
        EventSys.Instance.AddEvent(EEventType.RTBattle_UI_HideScoreBroad);
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        SucCallCard(0);
    }

    void SucCallCard(int index)
    {
        List<int> ls = CCardSys.Instance.GetCanCallCardLs(PVPTeam.self);
        // A null list or an index at or past its count returns without calling anything.
        if (ls == null || ls.Count <= index)
            return;

        // The chosen card id goes into the temp pool, where ShowCalledCardAnim reads it back after
        // the call succeeds.
        UITempDataPool.InsetData(EnumUITempData.ETD_CallCardID, ls[index]);
        m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.CallCard);
        SetActive(GetTrans("fujiangzhaohuan"), false);
        PlayUISound(EnumFightCommonSounds.UI_Summon_Lieutenant_1);
    }

    void HandleCardCallSucc()
    {
        GameRoot.GetGameSystem<CFightInfoSys>().addCardUseNum();
        ShowCalledCardAnim();
    }

    void ShowCalledCardAnim()
    {
        int cardId = (int)UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);
        CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardId);
        if (card != null)
        {
            ShowCalledCardAnim(GetTrans("cardCallAnim"), card);
            ShowCalledCardAnim(GetTrans("secCardCallAnim"), card);
            // The disappear time is now plus the card lifetime; escort games use constant 50010
            // instead. For example, now 100 with a 30 s lifetime gives 130.
            m_calledCardDispearTime = GameRoot.m_gameTime + (GameState.GetGameType() == GameType.TYPE_YunBiao ? ConstantsData.GetValue(50010) : ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime));
            PlayCardFightSound(card);
            SetActive(GetTrans("callCardLabelAnim"), true);
            LoadIcon(GetTrans("callCardIcon1"), card.m_icon);
            SetLabel(GetTrans("cardCardLabel"), TextData.GetText((EnumText)80044, card.m_name));
            ResetTweenAnim(GetTrans("callCardLabelAnim"));
            PlayTweenAnim(GetTrans("callCardLabelAnim"));
        }

    }

    void ShowCalledCardAnim(Transform trans, CCardSys.CCard callCard)
    {
        SetActive(trans, true);
        LoadIcon(GetTrans(trans, "callCardIcon2"), callCard.m_icon);
    }

    void PlayCardFightSound(CCardSys.CCard card)
    {
        // Only the second audio entry is played, and only when the card config lists more than
        // one.
        zenrelin.CardState cfg = (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(card.m_id);
        if (cfg != null&&cfg.cardaudio.Count>1)
        {
            GameObject gb = ResourceMgr.InitAsset(RessType.RT_UICardSound, cfg.cardaudio[1], RessStorgeType.RST_Never) as GameObject;
            if (gb != null)
            {
                AudioSource source = gb.GetComponent<AudioSource>();
                if (source != null)
                {
                    CCardSys.Instance.PlayCardSound(source);
                }
            }
        }
    }

    void UpdateCalledCardLeftTime()
    {
        // While peerless, the deadline moves forward by each frame's delta, so the remaining time
        // stays where it was.
        if (m_isPeerlessTime)
        {
            m_calledCardDispearTime += Time.deltaTime;
            return;
        }
        if (GameRoot.m_gameTime < m_calledCardDispearTime)
        {
            // The fill is the remaining share of the lifetime. For example, a deadline of 130 at
            // time 115 with a 30 s lifetime gives 15 / 30 = 0.5.
            float leftValue = m_calledCardDispearTime - GameRoot.m_gameTime;
            float rate = leftValue / ((GameState.GetGameType() == GameType.TYPE_YunBiao) ? ConstantsData.GetValue(50010) : ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime));
            SetFillSprite(GetTrans(GetTrans("cardCallAnim"), "cardLeftSlider"), rate);
            SetFillSprite(GetTrans(GetTrans("secCardCallAnim"), "cardLeftSlider"), rate);
            // During a boss fight the hint effect is kept off while the card is alive.
            if (m_isInBossFight)
            {
                SetActive(GetTrans(GetTrans("cardCallAnim"), "fx_jineng_tishi_01"), false);
                SetActive(GetTrans(GetTrans("secCardCallAnim"), "fx_jineng_tishi_01"), false);
            }
            UpdateCardHeadIcon();
        }
        else
        {
            // Once time runs out, all card visuals are hidden. If a card can be called again, the
            // hint effect is shown only during a boss fight.
            SetActive(m_cardHeadTrans, false);
            SetActive(GetTrans("cardCallAnim"), false);
            SetActive(GetTrans("secCardCallAnim"), false);
            SetActive(GetTrans("callCardLabelAnim"), false);
            if (m_isCanCallCard)
            {
                SetActive(GetTrans(GetTrans("cardCallAnim"), "fx_jineng_tishi_01"), m_isInBossFight);
                SetActive(GetTrans(GetTrans("secCardCallAnim"), "fx_jineng_tishi_01"), m_isInBossFight);
            }
        }
    }
    #endregion




}
