/*
 * Plays the card awakening result: a 3D card model rendered by its own camera on a free layer, a
 * timed animation sequence, old and new stat values, and the skill gained at the new awakening
 * stage. Opening the window reads the selected card, spawns the model, starts a timer and a
 * coroutine that drive the model's animations, and then fills the stats and the skill panel.
 * Closing the window releases the layer index and cancels pending Invoke calls. Clicks on the
 * close buttons are ignored until the window's own Animator has finished its current state.
 */
using System;
using System.Collections;
using UnityEngine;

public class HandleCardWakeUpSucWindow : WindowRoot
{
    /// <summary>
    /// -1 means no layer has been taken yet; InitPrefab requests one only in that case.
    /// </summary>
    private int m_cardLayer = -1;
    private CCardSys.CCard m_currentCard;
    private Animator ani;
    private Camera starCam;
    private Animator m_uiAni;
    private bool m_AllAniEnd;
    private Transform m_cardModelTrans;
    protected override void CreateWindow()
    {
        // Set before the base CreateWindow runs, so that the base setup sees it.
        this.has_scale = false;
        base.CreateWindow();
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetail();
        }
        else
        {
            // Resetting to -1 makes the next open request a layer again. CancelInvoke drops a
            // pending ResetBtnAlpha call.
            this.m_cardLayer = -1;
            base.CancelInvoke();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb.name == "Btn" || gb.name == "bgBtn")
        {
            // normalizedTime reaches 1 at the end of the window's current animation state on layer
            // 0, so the close buttons work only after the intro has played.
            if (Mathf.Clamp01(this.m_uiAni.GetCurrentAnimatorStateInfo(0).normalizedTime) < 1f)
            {
                return;
            }
            this.InitWindow(false, 0);
        }
    }

    private void InitWindowDetail()
    {
        // m_uiAni is fetched once from this window's transform and kept for later opens.
        this.m_AllAniEnd = false;
        if (null == this.m_uiAni)
        {
            this.m_uiAni = base.transform.GetComponent<Animator>();
        }

        this.m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        // InitPrefab must come before the coroutine starts, because DealyChangeIdleStatus uses ani
        // and m_cardModelTrans, which InitPrefab assigns.
        this.InitPrefab();

        StartCoroutine(DealyChangeIdleStatus());
        this.InitPP();
        this.InitSkill();
    }

    private void InitPrefab()
    {
        if (this.m_cardLayer == -1)
        {
            // The layer is requested once per open and then used for the effect root, its camera
            // and the card model.
            this.m_cardLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, this.m_currentTrans, null);
        }
        var CenterTrans = GetTrans("fx_juexing_fujiang");
        NGUITools.SetActive(CenterTrans.gameObject, true);
        NGUITools.SetLayer(CenterTrans.gameObject, this.m_cardLayer);

        Camera camTemp = base.GetTrans(CenterTrans, "Camera").camera;
        // The effect camera's depth is one below the window camera, and its culling mask holds
        // only the card layer. It therefore draws just the model and effect, and the UI draws
        // after it.
        TortaDorTools.SetCameraDepth(camTemp, this.m_cameraStruct.m_depth - 1);
        camTemp.cullingMask = 1 << this.m_cardLayer;
        
        Transform pos = this.GetTrans("fujiang_position");
        // Destroy takes effect at the end of the frame, so walking the children by index still
        // reaches each old model from an earlier open.
        for (int i = 0; i < pos.childCount; i++)
        {
            UnityEngine.Object.Destroy(pos.GetChild(i).gameObject);
        }
        GameObject modelGO = (GameObject)UnityEngine.Object.Instantiate(CCardModelCache.GetCardModelByID(this.m_currentCard.m_id).m_modelGB);
        Transform modelTrans = modelGO.transform;
        // Size is applied on the parent, and the model is placed at identity inside it. The model
        // is then given the parent's layer so that the card camera renders it.
        pos.localScale = this.m_currentCard.m_modelSize * Vector3.one;
        modelTrans.parent = pos;
        modelTrans.localPosition = Vector3.zero;
        modelTrans.localScale = Vector3.one;
        modelTrans.localEulerAngles = Vector3.zero;
        NGUITools.SetLayer(modelGO, modelTrans.parent.gameObject.layer);
        this.m_cardModelTrans = modelTrans;
        // lossyScale.x includes the modelSize scale on the parent, and the particles are sized
        // with it.
        float size = modelGO.transform.lossyScale.x;
        WindowRoot.AutoSizeParticle(modelGO, size);

        this.PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
        this.ani = modelGO.GetComponent<Animator>();
        if (!NullUtil.IsNull(this.ani))
        {
            // After 2 seconds the model plays "collapseup" from 32% of its length together with a
            // sound, unless m_AllAniEnd has been set by then. Models without an Animator get no
            // timer.
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                if (this.m_AllAniEnd) return;
                this.PlayerDelayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);

                this.ani.Play("collapseup", 0, 0.32f);
            }, 2f);

        }



    }
    private void InitName()
    {
        Vector2 advQuality = WindowRoot.GetQualityByAdvLevel(this.m_currentCard.m_advLevel);
        string qualityColor = WindowRoot.GetQualityColorByQuality((int)advQuality.x);
        string nameText = this.m_currentCard.m_name + ((advQuality.y == 0f) ? "" : (" +" + advQuality.y));
        string coloredName = qualityColor + nameText;
        this.GetTrans("cardName").localPosition = new Vector3(38f, 0f, 0f);
        base.SetLabel(this.GetTrans("cardName"), coloredName);
        this.SetActive(this.GetTrans("contry"), true);
        this.SetSprite(this.GetTrans("contry"), "ico_fujiang_force" + this.m_currentCard.m_country);
    }
    /// <summary>
    /// It stops all coroutines, so a DealyChangeIdleStatus still waiting is dropped. ResetBtnAlpha
    /// is deferred by one frame's delta time.
    /// </summary>
    private void AnimalEnd()
    {
        base.Invoke("ResetBtnAlpha", Time.deltaTime);
        base.StopAllCoroutines();
    }

    /// <summary>
    /// Both skill panels' CombainLabel are set back to full opacity.
    /// </summary>
    private void ResetBtnAlpha()
    {
        Transform trans = base.GetTrans(base.GetTrans("newSkillRoot"), "CombainLabel");
        trans.GetComponent<UILabel>().alpha = 1f;
        Transform trans2 = base.GetTrans(base.GetTrans("noSkillRoot"), "CombainLabel");
        trans2.GetComponent<UILabel>().alpha = 1f;
    }

    private IEnumerator DealyChangeIdleStatus()
    {
        // After 3.5 seconds, which is past the 2-second "collapseup" timer, the wake-up effect is
        // attached and the model returns to "idle" from the start.
        yield return new WaitForSeconds(3.5f);
        this.InitFX();
        this.ani.Play("idle", 0, 0);
    }

    private void InitIcon()
    {
        this.LoadIcon(base.GetTrans(base.GetTrans("IconIcon"), "EquipOne"), this.m_currentCard.m_icon);
        this.SetQulity(base.GetTrans(base.GetTrans("IconIcon"), "square"), this.m_currentCard.m_advLevel);
        this.SetLabel(base.GetTrans(base.GetTrans("IconIcon"), "starLv"), GetCardStar(this.m_currentCard.m_starLevel - 1));
        this.LoadIcon(base.GetTrans(base.GetTrans("upIcon"), "EquipOne"), this.m_currentCard.m_icon);
        this.SetQulity(base.GetTrans(base.GetTrans("upIcon"), "square"), this.m_currentCard.m_advLevel);
        this.SetLabel(base.GetTrans(base.GetTrans("upIcon"), "starLv"), GetCardStar(this.m_currentCard.m_starLevel));
    }
    private void InitPP()
    {
        ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
        // Ratios are per mille. The current stage at its real input time is compared with the
        // previous stage at input time 10. For example, 300 and 200 give num = 0.1.
        int otherCardAttributeAddRatio = CCardSys.Instance.GetOtherCardAttributeAddRatio(this.m_currentCard.m_id, this.m_currentCard.m_wakeUpSort, this.m_currentCard.m_wakeUpInputTime);
        int otherCardAttributeAddRatio2 = CCardSys.Instance.GetOtherCardAttributeAddRatio(this.m_currentCard.m_id, this.m_currentCard.m_wakeUpSort - 1, 10);
        float num = (float)(otherCardAttributeAddRatio - otherCardAttributeAddRatio2) / 1000f;
        int otherCardWakeUpScore = CCardSys.Instance.GetOtherCardWakeUpScore(this.m_currentCard, this.m_currentCard.m_wakeUpSort, this.m_currentCard.m_wakeUpInputTime);
        int otherCardWakeUpScore2 = CCardSys.Instance.GetOtherCardWakeUpScore(this.m_currentCard, this.m_currentCard.m_wakeUpSort - 1, 10);
        this.SetArrow(base.GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore), this.m_currentCard.m_combatValue, otherCardWakeUpScore - otherCardWakeUpScore2);
        // Each offset is the stat's wake-up base value times num. For example, a base of 5000 with
        // num 0.1 gives 500, so "pre" shows the total minus 500. The combat score instead uses the
        // difference of the two wake-up scores.
        this.SetArrow(base.GetTrans("lifeRoot"), TextData.GetText(EnumText.ET_CardPpHp), this.m_currentCard.m_maxHP.m_totalValue, (int)((float)this.m_currentCard.m_maxHP.m_wakeUpBasicValue * num));
        this.SetArrow(base.GetTrans("attRoot"), TextData.GetText(EnumText.ET_CardPpPhysicAtt), this.m_currentCard.m_attack.m_totalValue, (int)((float)this.m_currentCard.m_attack.m_wakeUpBasicValue * num));
        this.SetArrow(base.GetTrans("defRoot"), TextData.GetText(EnumText.ET_CardPpPhysicDefense), this.m_currentCard.m_defense.m_totalValue, (int)((float)this.m_currentCard.m_defense.m_wakeUpBasicValue * num));
        this.SetArrow(base.GetTrans("mDefRoot"), TextData.GetText(EnumText.ET_CardPpMagicDefense), this.m_currentCard.m_magicDefense.m_totalValue, (int)((float)this.m_currentCard.m_magicDefense.m_wakeUpBasicValue * num));
        this.SetArrow(base.GetTrans("hitRoot"), TextData.GetText(EnumText.ET_CardPpHit), this.m_currentCard.m_hit.m_totalValue, (int)((float)this.m_currentCard.m_hit.m_wakeUpBasicValue * num));
        this.SetArrow(base.GetTrans("dodgeRoot"), TextData.GetText(EnumText.ET_CardPpDodge), this.m_currentCard.m_dodge.m_totalValue, (int)((float)this.m_currentCard.m_dodge.m_wakeUpBasicValue * num));
        this.SetArrow(base.GetTrans("critRoot"), TextData.GetText(EnumText.ET_CardPpCrit), this.m_currentCard.m_crit.m_totalValue, (int)((float)this.m_currentCard.m_crit.m_wakeUpBasicValue * num));
    }
    private void InitFX()
    {
        base.InitCardWakeUpEffect(this.m_cardModelTrans, this.m_currentCard.m_wakeUpSort, this.m_currentCard.m_modelSize, 3);
    }
    private void InitSkill()
    {
        ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
        // A null result means this awakening stage grants no skill, so the noSkillRoot panel is
        // shown instead.
        zenrelin.CardSkill cardWakeUpSkillBySort = CCardSys.Instance.GetCardWakeUpSkillBySort(this.m_currentCard.m_id, this.m_currentCard.m_wakeUpSort);
        string text = "";
        if (cardWakeUpSkillBySort == null)
        {
            this.SetActive(this.GetTrans("noSkillRoot"), true);
            this.SetActive(this.GetTrans("newSkillRoot"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("noSkillRoot"), false);
            this.SetActive(this.GetTrans("newSkillRoot"), true);
            Transform trans = base.GetTrans(base.GetTrans("newSkillRoot"), "newSkill1");
            this.SetActive(trans, true);
            this.LoadIcon(base.GetTrans(trans, "skillicon"), cardWakeUpSkillBySort.icon);
            this.SetLabel(base.GetTrans(trans, "newskillLabel"), cardWakeUpSkillBySort.name);
            // Only the text before the first backslash is shown. Two colour tags are swapped for
            // others on this window.
            text = cardWakeUpSkillBySort.describ.Split(new char[]
            {
                '\\'
            })[0];
            text = text.Replace("[05d300]", "[0b7200]");
            if (LocalSys.Instance.IsArab)
            {
                // For Arabic layout the description label is narrowed to 170 before the text is
                // set.
                base.GetTrans(trans, "skillDescrib").GetComponent<UILabel>().width = 170;
            }
            this.SetLabel(base.GetTrans(trans, "skillDescrib"), text.Replace("[f6b202]", "[370f03]"));
            // Only the first skill slot is used, so the second is hidden. This also lets
            // FixSkillLabel resize the label.
            this.SetActive(base.GetTrans(base.GetTrans("newSkillRoot"), "newSkill2"), false);
        }
        if (text != "")
        {
            Transform trans2 = base.GetTrans(base.GetTrans("newSkillRoot"), "newSkill1");
            Transform labelTrans = base.GetTrans(trans2, "skillDescrib");
            this.FixSkillLabel(labelTrans);
        }
    }
    /// <summary>
    /// It returns early if there is no label, no UILabel, or an active "newSkill2". Otherwise the
    /// label keeps a width of 416 and grows in height to fit the text, starting from 36.
    /// </summary>
    private void FixSkillLabel(Transform labelTrans)
    {
        if (labelTrans == null)
        {
            return;
        }
        UILabel component = labelTrans.GetComponent<UILabel>();
        if (component == null)
        {
            return;
        }
        if (base.GetTrans("newSkill2").gameObject.activeSelf)
        {
            return;
        }
        component.overflowMethod = UILabel.Overflow.ResizeHeight;
        component.SetDimensions(416, 36);
    }

    /// <summary>
    /// "pre" is now - offset and "now" is the current total, as in the advance result window.
    /// </summary>
    private void SetArrow(Transform trans, string ppName, int now, int offset)
    {
        base.SetLabel(base.GetTrans(trans, "ppName"), ppName);
        base.SetLabel(base.GetTrans(trans, "pre"), now - offset);
        base.SetLabel(base.GetTrans(trans, "now"), now);
    }


}
