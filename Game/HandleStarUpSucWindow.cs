/*
 * Shows the result screen after a star-up, with the state passed to InitWindow choosing the
 * branch: 0 for a card, 1 for a pet, and 2 or 3 for a mount. InitWindow stores that state, then
 * InitWindowDetail clears leftover skill slots and effects. For the chosen branch it spawns a
 * model under fujiang_position and fills the name, star row, stat rows and skill panel from
 * resource tables or Lua systems. Each model branch schedules a timer that starts the star-up
 * animation, and the star setup starts a coroutine that reveals the new star after 1.5 seconds. A
 * click on Btn or bgBtn while the window animator is still playing skips to the end; a later click
 * closes the window. The fields ani, SXfx, m_AllAniEnd and the star levels are shared by setup,
 * the timer callbacks, the coroutines and the skip path, so setup has to run before any click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using zenrelin;
using LuaInterface;
using UnityEngine;
using Object = UnityEngine.Object;

public class HandleStarUpSucWindow : WindowRoot
{
    #region 模块信息

    #endregion

    #region 系统函数

    protected override void CreateWindow()
    {
        // Cleared before base.CreateWindow runs, so the base creation already sees the flag off.
        has_scale = false;
        base.CreateWindow();
    }

    public override void InitWindow(bool open = true, int state = (int) 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        // Stored before InitWindowDetail because every branch there, and the skip path in
        // starTweenScaleToEnd, reads m_state. The parameter defaults to 0, so the close call
        // InitWindow(false) also resets it to 0.
        m_state = state;
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            // On close this drops the ResetPetStarIcon, ResetHorseStarIcon and ResetBtnAlpha calls
            // that the skip path queued with Invoke, so they cannot fire after the window is gone.
            CancelInvoke();
        }
    }

    #endregion

    #region 数据处理层

    /// <summary>
    /// Card taken from UITempDataPool in state 0; only the card branch and its helpers read it.
    /// </summary>
    private CCardSys.CCard m_currentCard;
    /// <summary>
    /// Animator of the most recently spawned model; each branch overwrites it. The skip path sets
    /// it to idle instead of jumping it to the end, and the star coroutines play idle on it when
    /// they finish.
    /// </summary>
    private Animator ani;
    /// <summary>
    /// The fxShengXing effect node. The timer callback shows it, and a finished star coroutine or
    /// the skip path hides it.
    /// </summary>
    private Transform SXfx;
    /// <summary>
    /// Camera on CamStar that draws only the star row's private layer.
    /// </summary>
    private Camera starCam;


    /// <summary>
    /// Animator on the window root, fetched once and then reused. Its layer 0 progress decides
    /// whether a click skips or closes.
    /// </summary>
    private Animator m_uiAni;
    /// <summary>
    /// False on every open; the skip path sets it to true. The delayed timer callbacks and the star
    /// setup check it, so nothing replays after a skip.
    /// </summary>
    private bool m_AllAniEnd;
    private int m_petID; //当前升起的petID
    private int m_petStarLevel; //当前宠物星级
    private int m_state; // 武将升星为0  宠物为1   坐骑为2
    /// <summary>
    /// Mount star count, read from Lua in InitHorse and used by InitHorseStar and
    /// ResetHorseStarIcon.
    /// </summary>
    private int m_horseStar;
    /// <summary>
    /// Mount ID set in InitHorse; InitHorsePP and InitHorseSkill pass it back to Lua.
    /// </summary>
    private int m_horseID;

    #endregion

    #region 表现层

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects are dropped before the base handler runs.
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        var name = gb.name;
        switch (name)
        {
            case "Btn":
            case "bgBtn":
                // normalizedTime can go past 1 once a state has finished or looped. Clamping makes
                // any such value count as done: for example 2.3 becomes 1, which takes the close
                // path.
                float ani_NormalizedTime = Mathf.Clamp01(m_uiAni.GetCurrentAnimatorStateInfo(0).normalizedTime);
                if (ani_NormalizedTime < 1)
                {
                    // Set first so that any delayed timer callbacks or coroutine starts that have
                    // not run yet see the skip and do nothing.
                    m_AllAniEnd = true;
                    // GetComponentsInChildren also returns the root's own animator, so the window
                    // animator is jumped to the end here too. Play with state hash 0 moves the
                    // current state of layer 0 to normalized time 1.
                    Animator[] allAnimators = transform.GetComponentsInChildren<Animator>();
                    for (int i = 0; i < allAnimators.Length; i++)
                    {
                        // The model animator is left out because it is sent to idle below rather
                        // than to the end of its current clip.
                        if (allAnimators[i] != ani)
                            allAnimators[i].Play(0, 0, 1);
                    }

                    SetActive(SXfx, false);
                    ani.Play("idle");
                    // Returning here makes the first click only skip the animation; the window
                    // closes on the next click, once m_uiAni reports it has finished.
                    starTweenScaleToEnd();
                    return;
                }

                SetActive(GetTrans("fx_ui_jinhuachenggong"), false);
                SetActive(GetTrans("fx_shengji_zhugong"), false);
                // Both effects are hidden before closing so they are not left active for the next
                // open.
                InitWindow(false);
                break;
        }
    }


    /// <summary>
    /// Hides all five skill slots so items from an earlier branch don't stay visible. Each branch
    /// then turns on only the slots it uses.
    /// </summary>
    private void InVisableAllSkillItem()
    {
        SetActive(GetTrans("newHorseSkill1"), false);
        SetActive(GetTrans("newHorseSkill2"), false);
        SetActive(GetTrans("newPetSkill"), false);
        SetActive(GetTrans("newSkill1"), false);
        SetActive(GetTrans("newSkill2"), false);
    }

    private void InitWindowDetail()
    {
        // Cleared on each open, so a skip from an earlier showing does not block this showing's
        // timers and star reveal.
        m_AllAniEnd = false;
        if (null == m_uiAni)
        {
            m_uiAni = transform.GetComponent<Animator>();
        }

        InVisableAllSkillItem();
        // CamStar is turned on for every state; only state 3 turns it off again at the end.
        SetActive(GetTrans("CamStar"), true);
        SetActive(GetTrans("fx_ui_jinhuachenggong"), false);
        SetActive(GetTrans("fx_shengji_zhugong"), false);
        // Any state other than 0 to 3 gets only the resets above.
        if (m_state == 0)
        {
            // The card must already be stored under ETD_CardSelect before the window is opened
            // with state 0. The `as` cast returns null if the stored object is not a CCard.
            m_currentCard = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect) as CCardSys.CCard;
            SetActive(GetTrans("fx_shengji_zhugong"), true);
            InitPrefab();
            InitName();
            InitStar();
            InitPP();
            InitSkill();
        }
        else if (m_state == 1)
        {
            SetActive(GetTrans("fx_shengji_zhugong"), true);
            object[] retData = m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID");
            // The Lua return value is unboxed as a double and then truncated to an int pet ID.
            int temID = (int) ((double) retData[0]);
            m_petID = temID;
            InitPet();
            InitPetName();
            InitPetStar();
            InitPetPP();
            InitPetSkill();
            PlayPetSound();
        }
        else if (m_state == 2)
        {
            SetActive(GetTrans("fx_shengji_zhugong"), true);
            InitHorse();
            InitHorseName();
            InitHorseStar();
            // Passing true shows noSkillRoot and hides the skill panel. State 3 passes false and
            // fills the panel through InitHorseSkill.
            InitHorsePP(true);
        }
        else if (m_state == 3)
        {
            SetActive(GetTrans("fx_ui_jinhuachenggong"), true);
            InitHorse();
            InitHorseName();
            // State 3 draws the final stars straight away. It skips InitHorseStar, so there is no
            // star reveal coroutine and no star camera layer, and CamStar is hidden below.
            ResetHorseStarIcon();
            InitHorsePP(false);
            InitHorseSkill();
            SetActive(GetTrans("CamStar"), false);
        }
    }


    private void InitPrefab()
    {
        Transform fuJiangPosition = GetTrans("fujiang_position");
        // The same anchor position is used by InitPet and InitHorse.
        Vector3 lPosition = new Vector3(-1.0f, 56.7945f, -948.0858f);

        fuJiangPosition.localPosition = lPosition;
        // Destroy is deferred until the end of the frame, so childCount stays the same during the
        // loop and the index walk reaches every old model.
        for (int i = 0; i < fuJiangPosition.childCount; i++)
        {
            Destroy(fuJiangPosition.GetChild(i).gameObject);
        }

        GameObject card = (GameObject) Instantiate(
            CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
        Transform cardTrans = card.transform;

        SXfx = GetTrans("fxShengXing");

        // Half the screen height times the card's model size. For example, height 720 and size 0.5
        // give a uniform scale of 180 on the anchor.
        float modelScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.m_modelSize;
        GetTrans("fujiang_position").localScale = modelScale * Vector3.one;
        cardTrans.parent = GetTrans("fujiang_position");
        cardTrans.localPosition = Vector3.zero;
        // The model keeps an identity transform, so its size comes only from the anchor scale.
        cardTrans.localScale = Vector3.one;
        cardTrans.localEulerAngles = Vector3.zero;
        // Puts the model on the anchor's layer so the camera that draws the anchor also draws the
        // model.
        NGUITools.SetLayer(card, cardTrans.parent.gameObject.layer);

        // Read after parenting, so lossyScale includes the anchor scale; AutoSizeParticle uses it
        // to size the model's particles.
        float fxScale = card.transform.lossyScale.x;
        AutoSizeParticle(card, fxScale);
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);

        ani = card.GetComponent<Animator>();
        // Models without an Animator get no delayed star-up effect or animation.
        if (!NullUtil.IsNull(ani))
        {
            // The callback checks m_AllAniEnd when it fires, so a skip before the delay runs out
            // stops both the effect and the "collapseup" animation.
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                if (m_AllAniEnd)
                    return;
                PlayerDelayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);
                SetActive(SXfx, true);
                ani.Play("collapseup", 0, 0);
            }, 1);
        }

        //设置武则天 霍乱
        HandleWuZeTianQiu(card.transform);
    }

    /// <summary>
    /// Static, so every instance shares one cached delegate.
    /// </summary>
    private static Action<Transform> _blu;

    private void HandleWuZeTianQiu(Transform cardTrans)
    {
        // The ?? assigns the delegate only on the first call; later calls reuse it.
        _blu = _blu ?? _OnSET_WUZETIAN_PARTICLE_QUEUE;
        var _SET_WUZETIAN_PARTICLE_QUEUE = _blu;

        // Both named effects are looked up under the spawned model. A model without them passes
        // null, which the handler ignores.
        _SET_WUZETIAN_PARTICLE_QUEUE(GetTrans(cardTrans, "fx_wuzetian_qiu_huo"));
        _SET_WUZETIAN_PARTICLE_QUEUE(GetTrans(cardTrans, "fx_wuzetian_qiu_bing"));
    }

    private static void _OnSET_WUZETIAN_PARTICLE_QUEUE(Transform trans)
    {
        if (trans != null)
        {
            // The true argument also collects particle systems on inactive objects, so effects
            // that are switched on later are covered too.
            var pas = trans.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var ps in pas)
            {
                TortaDorTools.GetOrAddComponent<RenderQueueController>(ps.gameObject);
            }
        }
    }

    private void InitName()
    {
        // x of the returned vector picks the quality color and y is a plus level: y = 2 adds " +2"
        // to the name, and y = 0 adds nothing.
        Vector2 qualityColor = GetQualityByAdvLevel((m_currentCard.m_advLevel));
        string quality = GetQualityColorByQuality((int) qualityColor.x);
		string name =  quality + TortaDorTools.AssembleStr(m_currentCard.m_name, qualityColor.y != 0 ? " +" + qualityColor.y : "");
        // The card branch shifts the name by 38 and shows the country sprite; the pet and mount
        // branches put the label back at 0 and hide contry.
        GetTrans("cardName").localPosition = new Vector3(38,0,0);
        SetLabel(GetTrans("cardName"), name);
        SetActive(GetTrans("contry"), true);

        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
    }

    private void InitStar()
    {
        Transform trans = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starTrans = null;
        TweenScale scale;
        // The star row goes onto an unused layer, and CamStar renders only that layer one depth
        // above the window camera, so the stars draw over the model. For example, layer 9 gives
        // the mask 1 << 9 = 512.
        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorWindowMgr.CameraChoose.OnlyBox, transform);
        NGUITools.SetLayer(trans.gameObject, layer);
        starCam = GetTrans("CamStar").GetComponent<Camera>();
        starCam.cullingMask = 1 << layer;
        int camOriginalDepth = m_cameraStruct.m_depth;
        TortaDorTools.SetCameraDepth(starCam, camOriginalDepth + 1);
        // The slots are compared with the card's star level. At level 3, stars 1 and 2 show at
        // once, star 3 stays hidden until the coroutine reveals it, and stars 4 and 5 stay hidden.
        for (int i = 1; i <= 5; i++)
        {
            starTrans = GetTrans(trans, "star" + i);
            scale = starTrans.GetComponent<TweenScale>();
            if (i < m_currentCard.m_starLevel)
            {
                SetActive(starTrans, true);
                SetSprite(starTrans, "ico_fujiang_star1");
                // Stars the card already had are shown with their pop tween turned off.
                if (scale != null)
                    scale.enabled = false;
            }
            else if (i == m_currentCard.m_starLevel) //今获得的星星做特殊处理
            {
                SetActive(starTrans, false);
                // The new star is revealed only if the animation has not been skipped yet.
                if (!m_AllAniEnd)
                {
                    StartCoroutine(DealyAddStar(starTrans, new StarShow(true, "ico_fujiang_star1")));
                }
            }
            else
            {
                SetActive(starTrans, false);
            }

            // Every slot's root tween is restarted, including slots whose star stays hidden.
            starTrans = GetTrans(trans, "star" + i + "root");
            scale = starTrans.GetComponent<TweenScale>();
            if (scale != null)
            {
                scale.ResetToBeginning();
                scale.Play();
            }
        }
    }

    /// <summary>
    /// Skip path: sets the star row straight to its final state. Unlike InitStar, `i &lt;= level`
    /// includes the newly gained star, and scales are forced to one because a tween may have
    /// stopped partway.
    /// </summary>
    private void starTweenScaleToEnd()
    {
        Transform trans = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starTrans = null;
        if (m_state == 0)
        {
            for (int i = 1; i <= 5; i++)
            {
                starTrans = GetTrans(trans, "star" + i);
                if (i <= m_currentCard.m_starLevel)
                {
                    SetActive(starTrans, true);
                    SetSprite(starTrans, "ico_fujiang_star1");
                }
                else
                {
                    SetActive(starTrans, false);
                }

                starTrans.localScale = Vector3.one;


                starTrans = GetTrans(trans, "star" + i + "root");
                starTrans.localScale = Vector3.one;
            }
        }
        else if (m_state == 1)
        {
            Dictionary<int, StarShow> starDic = GetPetStarLevel(m_petStarLevel);
            for (int i = 1; i <= 5; i++)
            {
                starTrans = GetTrans(trans, "star" + i);
                if (starDic[i].m_isShow)
                {
                    SetActive(starTrans, true);
                    SetSprite(starTrans, starDic[i].m_spriteName);
                }
                else
                {
                    SetActive(starTrans, false);
                }
            }

            // Runs again after roughly one frame's duration to redraw the final pet stars.
            // InitWindow(false) cancels it if the window closes first.
            Invoke("ResetPetStarIcon", Time.deltaTime);
        }
        else if (m_state == 2)
        {
            Dictionary<int, StarShow> starDic = GetPetStarLevel(m_petStarLevel);
            for (int i = 1; i <= 5; i++)
            {
                starTrans = GetTrans(trans, "star" + i);
                if (starDic[i].m_isShow)
                {
                    SetActive(starTrans, true);
                    SetSprite(starTrans, starDic[i].m_spriteName);
                }
                else
                {
                    SetActive(starTrans, false);
                }
            }

            // The mount redraw reads m_horseStar, not the pet star level used in the loop above.
            Invoke("ResetHorseStarIcon", Time.deltaTime);
        }

        // Queued for every state, including 3, which has no star branch here.
        Invoke("ResetBtnAlpha", Time.deltaTime);
        // Stops any star reveal coroutines still waiting, so they can't later show a star or set
        // idle over the final state.
        StopAllCoroutines();
    }

    /// <summary>
    /// Draws the five stars from the pet star map, which must have keys 1 to 5.
    /// </summary>
    private void ResetPetStarIcon()
    {
        Transform trans = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starTrans = null;
        Dictionary<int, StarShow> starDic = GetPetStarLevel(m_petStarLevel);
        for (int i = 1; i <= 5; i++)
        {
            starTrans = GetTrans(trans, "star" + i);
            if (starDic[i].m_isShow)
            {
                SetActive(starTrans, true);
                SetSprite(starTrans, starDic[i].m_spriteName);
            }
            else
            {
                SetActive(starTrans, false);
            }
        }
    }

    /// <summary>
    /// Makes the CombainLabel under newSkillRoot fully opaque.
    /// </summary>
    private void ResetBtnAlpha()
    {
        Transform transNew = GetTrans(GetTrans("newSkillRoot"), "CombainLabel");
        transNew.GetComponent<UILabel>().alpha = 1f;
        Transform transOld = GetTrans(GetTrans("noSkillRoot"), "CombainLabel");
        transNew.GetComponent<UILabel>().alpha = 1f;
    }

    /// <summary>
    /// Reveals a card star: after 1.5 s the star is shown with its sprite and its pop tween
    /// replays, and after 2.5 s more the effect is hidden and the model restarts idle. That is 4 s
    /// in all.
    /// </summary>
    IEnumerator DealyAddStar(Transform node, StarShow starShow = null)
    {
        yield return new WaitForSeconds(1.5f);
        SetActive(node, true);
        if (starShow != null)
        {
            SetSprite(node, starShow.m_spriteName);
        }
        TweenScale scale = node.GetComponent<TweenScale>();
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.Play();
        }

        yield return new WaitForSeconds(2.5f);
        SetActive(SXfx, false);
        ani.Play("idle", 0, 0);
    }

    /// <summary>
    /// The pet version waits 1.5 s, then 1 s after the reveal, or 2.5 s for pet 1006. After that it
    /// hides the effect, restarts idle and sets the CombainLabel alpha.
    /// </summary>
    IEnumerator DealyAddStar_Pet(Transform node, StarShow starShow = null)
    {
        yield return new WaitForSeconds(1.5f);
        SetActive(node, true);
        if (starShow != null)
        {
            SetSprite(node, starShow.m_spriteName);
        }
        TweenScale scale = node.GetComponent<TweenScale>();
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.Play();
        }

        yield return new WaitForSeconds(1f);
        if (m_petID == 1006)
        {
            yield return new WaitForSeconds(1.5f);
        }

        SetActive(SXfx, false);
        ani.Play("idle", 0, 0);
        Transform transNew = GetTrans(GetTrans("newSkillRoot"), "CombainLabel");
        transNew.GetComponent<UILabel>().alpha = 1f;
        Transform transOld = GetTrans(GetTrans("noSkillRoot"), "CombainLabel");
        transNew.GetComponent<UILabel>().alpha = 1f;
    }


    /// <summary>
    /// Fills a before/after icon pair: the same icon and quality, with star labels for level - 1
    /// and the current level.
    /// </summary>
    private void InitIcon()
    {
        LoadIcon(GetTrans(GetTrans("IconIcon"), "EquipOne"), m_currentCard.m_icon);
        SetQulity(GetTrans(GetTrans("IconIcon"), "square"), m_currentCard.m_advLevel);
        SetLabel(GetTrans(GetTrans("IconIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel - 1));
        LoadIcon(GetTrans(GetTrans("upIcon"), "EquipOne"), m_currentCard.m_icon);
        SetQulity(GetTrans(GetTrans("upIcon"), "square"), m_currentCard.m_advLevel);
        SetLabel(GetTrans(GetTrans("upIcon"), "starLv"), GetCardStar(m_currentCard.m_starLevel));
    }

    private void InitPP()
    {
        ResourceSys pResSys = GameRoot.GetGameSystem<ResourceSys>();
        // The star-up table entries for the current and previous level give the per-stat increase.
        // The card's total is shown as the new value and the total minus the increase as the old
        // value. For example, total HP 1200 with entries 500 and 420 shows 1120 → 1200.
        CardStar pNewInfo =
            (CardStar) pResSys.GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id,
                m_currentCard.m_starLevel));
        CardStar pOldInfo =
            (CardStar) pResSys.GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id,
                m_currentCard.m_starLevel - 1));
        //战斗力
        SetArrow(GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore),
            m_currentCard.m_combatValue, pNewInfo.score - pOldInfo.score);
        //HP
        SetArrow(GetTrans("lifeRoot"), TextData.GetText(EnumText.ET_CardPpHp), m_currentCard.m_maxHP.m_totalValue,
            pNewInfo.maxHP - pOldInfo.maxHP);
        //Att
        SetArrow(GetTrans("attRoot"), TextData.GetText(EnumText.ET_CardPpPhysicAtt), m_currentCard.m_attack.m_totalValue,
            pNewInfo.attack - pOldInfo.attack);
        //Def
        SetArrow(GetTrans("defRoot"), TextData.GetText(EnumText.ET_CardPpPhysicDefense),
            m_currentCard.m_defense.m_totalValue, pNewInfo.defense - pOldInfo.defense);
        //MDef
        SetArrow(GetTrans("mDefRoot"), TextData.GetText(EnumText.ET_CardPpMagicDefense),
            m_currentCard.m_magicDefense.m_totalValue, pNewInfo.magicDefense - pOldInfo.magicDefense);
        //HIT
        SetArrow(GetTrans("hitRoot"), TextData.GetText(EnumText.ET_CardPpHit), m_currentCard.m_hit.m_totalValue,
            pNewInfo.hit - pOldInfo.hit);
        //DODGE
        SetArrow(GetTrans("dodgeRoot"), TextData.GetText(EnumText.ET_CardPpDodge), m_currentCard.m_dodge.m_totalValue,
            pNewInfo.dodge - pOldInfo.dodge);
        //CRIT
        SetArrow(GetTrans("critRoot"), TextData.GetText(EnumText.ET_CardPpCrit), m_currentCard.m_crit.m_totalValue,
            pNewInfo.crit - pOldInfo.crit);
    }

    /// <summary>
    /// Shows up to two skills from the current star entry in newSkill1 and newSkill2 and hides any
    /// unused slot.
    /// </summary>
    private void InitSkill()
    {
        ResourceSys pResSys = GameRoot.GetGameSystem<ResourceSys>();
        CardStar pNewInfo =
            (CardStar) pResSys.GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id,
                m_currentCard.m_starLevel));
        SetActive(GetTrans("noSkillRoot"), false);
        SetActive(GetTrans("newSkillRoot"), true);

        string temStr = "";
        for (int i = 0; i < 2; i++)
        {
            int skillCount = i + 1;
            Transform newSkill = GetTrans(GetTrans("newSkillRoot"), "newSkill" + skillCount);
            if (i < pNewInfo.skill.Count)
            {
                int skillID = pNewInfo.skill[i];
                SetActive(newSkill, true);

                CardSkill pSkillInfo =
                    (CardSkill) pResSys.GetEntry<ResCardSkillList>(skillID);
                LoadIcon(GetTrans(newSkill, "skillicon"), pSkillInfo.icon);
                SetLabel(GetTrans(newSkill, "newskillLabel"), pSkillInfo.name);
                // Keeps only the text before the first backslash; a description without one is
                // kept whole.
                temStr = pSkillInfo.describ.Split('\\')[0];
                // Two inline color codes are replaced with other color codes before the label is
                // set.
                temStr = temStr.Replace("[05d300]", "[0b7200]");
                SetLabel(GetTrans(newSkill, "skillDescrib"), temStr.Replace("[f6b202]", "[370f03]"));
            }
            else
            {
                SetActive(newSkill, false);
            }
        }

        // With no skills, the panel switches to noSkillRoot.
        if (pNewInfo.skill.Count == 0)
        {
            SetActive(GetTrans("noSkillRoot"), true);
            SetActive(GetTrans("newSkillRoot"), false);
        }

        // With exactly one skill, its description width is adjusted to its line count.
        if (pNewInfo.skill.Count == 1)
        {
            var localLabel = GetTrans(GetTrans("newSkillRoot"), "newSkill" + 1);
            localLabel = GetTrans(localLabel, "skillDescrib");
            FixSkillLabel(localLabel);
        }
    }

    /// <summary>
    /// Returns early if the transform or its UILabel is missing.
    /// </summary>
    private void FixSkillLabel(Transform labelTrans)
    {
        if (labelTrans == null)
            return;
        var t_label = labelTrans.GetComponent<UILabel>();
        if (t_label == null)
            return;
        // Integer division gives a rough line count. Height 120 with font size 24 gives 5, which
        // is above 4, so the width is 430; height 96 gives 4, so the width is 170.
        var localWidgeHeight = t_label.height / t_label.fontSize;
        if (localWidgeHeight > 4)
        {
            t_label.width = 430;
        }
        else
        {
            t_label.width = 170;
        }
    }

    /// <summary>
    /// The "pre" label is derived as now - offset, so callers pass the new value and the change.
    /// </summary>
    private void SetArrow(Transform trans, string ppName, int now, int offset)
    {
        SetLabel(GetTrans(trans, "ppName"), ppName);
        SetLabel(GetTrans(trans, "pre"), now - offset);
        SetLabel(GetTrans(trans, "now"), now);
    }

    /// <summary>
    /// Unlike SetArrow, both values are shown exactly as passed, with nothing derived.
    /// </summary>
    private void SetHorseArrow(Transform trans, string ppName, int pre, int next)
    {
        SetLabel(GetTrans(trans, "ppName"), ppName);
        SetLabel(GetTrans(trans, "pre"), pre);
        SetLabel(GetTrans(trans, "now"), next);
    }

    #endregion

    #region Pet

    private void InitPet()
    {
        Transform fuJiangPosition = GetTrans("fujiang_position");
        Vector3 lPosition = new Vector3(-1.0f, 56.7945f, -948.0858f);
        for (int i = 0; i < fuJiangPosition.childCount; i++)
        {
            Destroy(fuJiangPosition.GetChild(i).gameObject);
        }

        LuaSystemRoot petSys_skill = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        // The model name and star count come from the Lua system; the star count is truncated to
        // an int.
        string modelName = petSys_skill.GetLuaStringData("GetModelName", m_petID);
        double starLevel = petSys_skill.GetLuaDoubleData("GetStarNum", m_petID);
        m_petStarLevel = (int) starLevel;

        ResPet entry = (ResPet) ResourceSys.Instance.GetEntry<ResPetList>(m_petID);

        // At 15 stars or more, every opening of this window reports an event string made of a
        // fixed prefix and the pet's name.
        if (m_petStarLevel >= 15)
        {
            DataEyeSys.Instance.onEventCardWakeUpNum("15星宠物" + entry.name);
        }

        // Picks the model size band by dividing stars by 5 and rounding down: 7 stars → index 1,
        // 15 → 3. entry.modelsize must have an entry at that index.
        var petLx = (int) Mathf.Floor(m_petStarLevel / 5f);
        float _scale = entry.modelsize[petLx];
        GameObject pet = (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, modelName,
            RessStorgeType.RST_Never);
        Transform cardTrans = pet.transform;
        SXfx = GetTrans("fxShengXing");

        // Pets of type 2 get their anchor shifted on y by up_N times the model scale. With scale
        // 1.2 and the default -0.5, that is -0.6. Two pet IDs use -200 instead, and the model's
        // shadow is raised by 1.2 locally.
        if (entry.type == 2) //type等于2的是为空中的宠物
        {
            float up_N = -0.5f;
            if (entry.ID == 1012 || entry.ID == 1016)
            {
                up_N = -200;
            }

            fuJiangPosition.localPosition = lPosition + new Vector3(0, up_N, 0) * _scale;
            var shadow = GetTrans(pet.transform, "shadow");
            if (shadow != null)
            {
                shadow.transform.localPosition = new Vector3(shadow.localPosition.x, shadow.localPosition.y + 1.2f,
                    shadow.localPosition.z);
            }
        }
        else
        {
            fuJiangPosition.localPosition = lPosition;
        }

        // Unlike the card branch, the anchor gets only half the screen height; the pet's size band
        // goes on the model itself.
        GetTrans("fujiang_position").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * Vector3.one;
        cardTrans.parent = GetTrans("fujiang_position");
        cardTrans.localPosition = Vector3.zero;
        cardTrans.localScale = Vector3.one * _scale;
        cardTrans.localEulerAngles = Vector3.zero;
        NGUITools.SetLayer(pet, cardTrans.parent.gameObject.layer);

        float fxScale = pet.transform.lossyScale.x;
        AutoSizeParticle(pet, fxScale);
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);

        ani = pet.GetComponent<Animator>();
        if (!NullUtil.IsNull(ani))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                if (m_AllAniEnd)
                    return;
                PlayerDelayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);
                SetActive(SXfx, true);
                // Pets play "upgrade" where cards play "collapseup".
                ani.Play("upgrade", 0, 0);
            }, 1);
        }
    }

    private void InitPetName()
    {
        LuaSystemRoot petSys_skill = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        string petName = petSys_skill.GetLuaStringData("GetName", m_petID);

        ResPet pResInfo = (ResPet) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPetList>(m_petID);
        // Quality comes from the pet entry's quality field, not a card advance level.
        Vector2 qualityColor = GetQualityByAdvLevel(pResInfo.quality);
        string quality = GetQualityColorByQuality((int) qualityColor.x);
        string name = TortaDorTools.AssembleStr(petName, qualityColor.y != 0 ? " +" + qualityColor.y : "");

        GetTrans("cardName").localPosition = new Vector3(0,0,0);
        SetLabel(GetTrans("cardName"), quality + name);
        SetActive(GetTrans("contry"), false);
    }

    private void InitPetStar()
    {
        Transform trans = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starTrans = null;
        TweenScale scale;
        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorWindowMgr.CameraChoose.OnlyBox, transform);
        NGUITools.SetLayer(trans.gameObject, layer);
        starCam = GetTrans("CamStar").GetComponent<Camera>();
        starCam.cullingMask = 1 << layer;
        int camOriginalDepth = m_cameraStruct.m_depth;
        TortaDorTools.SetCameraDepth(starCam, camOriginalDepth + 1);


        // Star layouts for the current and previous level. popIndex is the first slot that
        // differs; it stays 0 if none differ, and then no reveal coroutine starts, because the
        // slots are numbered from 1.
        Dictionary<int, StarShow> curStarDic = GetPetStarLevel(m_petStarLevel);
        Dictionary<int, StarShow> preStarDic = GetPetStarLevel(m_petStarLevel - 1);

        int popIndex = 0;
        for (int i = 1; i <= 5; i++)
        {
            if (curStarDic[i].m_isShow != preStarDic[i].m_isShow ||
                curStarDic[i].m_spriteName != preStarDic[i].m_spriteName)
            {
                popIndex = i;
                break;
            }
        }

        for (int i = 1; i <= 5; i++)
        {
            starTrans = GetTrans(trans, "star" + i);
            scale = starTrans.GetComponent<TweenScale>();
            // Slots start in the previous level's layout, and only the slot at popIndex changes to
            // the new look in the coroutine.
            if (preStarDic[i].m_isShow)
            {
                SetActive(starTrans, true);
                SetSprite(starTrans, preStarDic[i].m_spriteName);
                if (scale != null)
                    scale.enabled = false;
            }
            else
            {
                SetActive(starTrans, false);
            }

            if (i == popIndex && !m_AllAniEnd)
            {
                StartCoroutine(DealyAddStar_Pet(starTrans, curStarDic[i]));
            }

            starTrans = GetTrans(trans, "star" + i + "root");
            scale = starTrans.GetComponent<TweenScale>();
            if (scale != null)
            {
                scale.ResetToBeginning();
                scale.Play();
            }
        }
    }


    private void InitPetPP()
    {
        // pNewText and allText line up by index. pTransText is filled from its second row onward as
        // stats change, so a row's name does not always match the stat shown in it.
        string[] pNewText =
        {
            "maxHP",
            "attack",
            "defense",
            "magicDefense",
            "hit",
            "dodge",
            "crit"
        };
        string[] pTransText =
        {
            "fightCombat",
            "critRoot",
            "lifeRoot",
            "attRoot",
            "defRoot",
            "mDefRoot",
            "hitRoot",
            "dodgeRoot"
        };
        List<EnumText> allText = new List<EnumText>();
        allText.Add(EnumText.ET_CardPpHp);
        allText.Add(EnumText.ET_CardPpPhysicAtt);
        allText.Add(EnumText.ET_CardPpPhysicDefense);
        allText.Add(EnumText.ET_CardPpMagicDefense);
        allText.Add(EnumText.ET_CardPpHit);
        allText.Add(EnumText.ET_CardPpDodge);
        allText.Add(EnumText.ET_CardPpCrit);
        // The fight score row shows the new score, with the old one derived from the difference;
        // both values are truncated to int.
        LuaSystemRoot petSys_score = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        double oldLevelScore = petSys_score.GetLuaDoubleData("GetLastStarLevelFightScore", m_petID);
        double newLevelScore = petSys_score.GetLuaDoubleData("GetFightScore", m_petID);
        Hashtable oldAttri = petSys_score.GetLuaTableData("GetLastStarLevelAttributeByID", m_petID);
        Hashtable newAttri = petSys_score.GetLuaTableData("GetTrueAttributeByID", m_petID);
        SetArrow(GetTrans("fightCombat"), TextData.GetText(EnumText.ET_CardCombatScore), (int) newLevelScore,
            (int) (newLevelScore - oldLevelScore));

        // Stat rows are filled from index 1, after fightCombat. Seven stats fill at most rows 1 to
        // 7, so count never goes past the eight names.
        int count = 1;
        for (int i = 0; i < pNewText.Length; i++)
        {
            double oldNum = 0;
            double newNum = 0;
            // A stat missing from the old table is treated as 0 → 0 and skipped. The new table is
            // read only when the old one has the key.
            if (oldAttri.ContainsKey(pNewText[i]))
            {
                oldNum = (double) oldAttri[pNewText[i]];
                newNum = (double) newAttri[pNewText[i]];
            }
            else
            {
                oldNum = 0;
                newNum = 0;
            }

            int appendValue = (int) newNum;
            int beginValue = (int) oldNum;
            // Rows appear only for stats whose value changed. If only attack and crit change,
            // attack goes to row 1, crit to row 2, and rows 3 to 7 are hidden below.
            if (appendValue == 0 && beginValue == 0) continue;
            if (appendValue == beginValue) continue;
            SetArrow(GetTrans(pTransText[count]), TextData.GetText(allText[i]), appendValue, appendValue - beginValue);
            count++;
        }

        //将后面多余的label隐藏
        if (count < pTransText.Length)
        {
            for (int i = count; i < pTransText.Length; i++)
            {
                SetActive(GetTrans(pTransText[i]), false);
            }
        }
    }

    private void InitPetSkill()
    {
        LuaSystemRoot petSys_skill = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        // Skill lists for the previous and current star. The Lua tables use string keys "1", "2"
        // and so on.
        Hashtable temTable = petSys_skill.GetLuaTableData("GetSkillListByStar", m_petID, m_petStarLevel - 1);
        Hashtable curTable = petSys_skill.GetLuaTableData("GetSkillListByStar", m_petID, m_petStarLevel);
        // A new skill is detected only by the list getting longer, and the entry at the last key
        // is taken as that skill: with 3 skills, key "3".
        if (curTable.Count > temTable.Count)
        {
            SetActive(GetTrans("noSkillRoot"), false);
            SetActive(GetTrans("newSkillRoot"), true);
            Transform pSkill = GetTrans(GetTrans("newSkillRoot"), "newPetSkill");
            SetActive(pSkill, true);
            int count = curTable.Count;
            int skillID = (int) ((double) curTable[count.ToString()]);
            ResPetSkill pSkillInfo = (ResPetSkill) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPetSkillList>(
                skillID);
            // For the Arab locale, the name and description on the resource entry are replaced
            // with their TextData lookups.
            if (LocalSys.Instance.IsArab)
            {
                pSkillInfo.name = TextData.GetText(pSkillInfo.name);
                pSkillInfo.describ = TextData.GetText(pSkillInfo.describ);
            }

            LoadIcon(GetTrans(pSkill, "skillicon"), pSkillInfo.icon);
            SetLabel(GetTrans(pSkill, "newskillLabel"), pSkillInfo.name);
            SetQulity(GetTrans(pSkill, "frame"), pSkillInfo.quality);
            // The description goes through TextData.GetText, and then two color codes are replaced
            // as in InitSkill.
            string temStr = TextData.GetText(pSkillInfo.describ);
            temStr = temStr.Replace("[05d300]", "[0b7200]");
            SetLabel(GetTrans(pSkill, "skillDescrib"), temStr.Replace("[f6b202]", "[370f03]"));
        }
        else
        {
            SetActive(GetTrans("noSkillRoot"), true);
            SetActive(GetTrans("newSkillRoot"), false);
        }
    }

    private void PlayPetSound()
    {
        ResPet entry = (ResPet) ResourceSys.Instance.GetEntry<ResPetList>(m_petID);
        if (entry == null)
        {
            return;
        }

        // Needs at least two sound entries and plays the one at index 1.
        if (entry.sound.Count < 2)
            return;
        GameObject soundGB = (GameObject) ResourceMgr.InitAsset(RessType.RT_PetSound,
            entry.sound[1], RessStorgeType.RST_Never);
        if (soundGB != null)
        {
            AudioSource playSound = soundGB.GetComponent<AudioSource>();
            // Plays only if the loaded object has an AudioSource with a clip.
            if (playSound != null && playSound.clip != null)
            {
                CCardSys.Instance.PlayCardSound(playSound);
            }
        }
    }

    #endregion

    #region horse

    /// <summary>
    /// 初始化坐骑战士
    /// </summary>
    private void InitHorse()
    {
        Transform fuJiangPosition = GetTrans("fujiang_position");
        Vector3 lPosition = new Vector3(-1.0f, 56.7945f, -948.0858f);
        for (int i = 0; i < fuJiangPosition.childCount; i++)
        {
            Destroy(fuJiangPosition.GetChild(i).gameObject);
        }

        LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
        // Reads the current mount from RideSys. Its m_selfAttr sub-table supplies ChangeID, which
        // selects the model and its size, and Star.
        Hashtable tableData = rideSys.GetLuaTableData("GetData", "GetCurHorseObj");

        int m_upHorseId = (int) ((double) tableData["m_id"]);
        m_horseID = m_upHorseId;
        Hashtable selfTable = (Hashtable) tableData["m_selfAttr"];
        int changeId = (int) ((double) selfTable["ChangeID"]);
        string modelName = rideSys.GetLuaStringData("GetData", "GetHorseModel", m_upHorseId, changeId);
        var modelSize =
            (float) rideSys.GetLuaDoubleData("GetData", "GetModelSize", m_upHorseId, changeId);
        // Must be set here, before InitHorseStar or ResetHorseStarIcon reads it.
        m_horseStar = (int) ((double) selfTable["Star"]);

        GameObject pet =
            (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_Mount, modelName, RessStorgeType.RST_Never,
                true);
        Transform cardTrans = pet.transform;


        SXfx = GetTrans("fxShengXing");
        GetTrans("fujiang_position").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * Vector3.one;
        cardTrans.parent = GetTrans("fujiang_position");
        cardTrans.localPosition = Vector3.zero;
        // Like the pet branch, the model carries its own size and the anchor gets half the screen
        // height.
        cardTrans.localScale = Vector3.one * modelSize;
        fuJiangPosition.localPosition = lPosition;
        // The mount's y rotation comes from a ConstantsData entry instead of zero.
        float giveAngleY = ConstantsData.GetValue(810532);
        cardTrans.localEulerAngles = new Vector3(0, giveAngleY, 0);
        NGUITools.SetLayer(pet, cardTrans.parent.gameObject.layer);

        float fxScale = pet.transform.lossyScale.x;
        AutoSizeParticle(pet, fxScale);
        PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);

        ani = pet.GetComponent<Animator>();
        if (!NullUtil.IsNull(ani))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() => {
                if (m_AllAniEnd)
                    return;
                PlayerDelayUISound(EnumUISounds.UI_Lieutenant_Rising_Star_1);
                SetActive(SXfx, true);
                ani.Play("upgrade", 0, 0);
            }, 1);
        }
    }


    private void InitHorseName()
    {
        LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
        Hashtable tableData = rideSys.GetLuaTableData("GetData", "GetCurHorseObj");
        Hashtable selfTable = (Hashtable) tableData["m_selfAttr"];
        // The name color comes from EquipLevel through GetqulityColor, not from the quality table
        // used by the card and pet branches.
        int quality = (int) ((double) selfTable["EquipLevel"]);
        string rideName = (string) tableData["m_name"];
        string t_name = WindowRoot.GetqulityColor(quality) + rideName;
        GetTrans("cardName").localPosition = new Vector3(0,0,0);
        SetLabel(GetTrans("cardName"), t_name);
        SetActive(GetTrans("contry"), false);
    }

    private void InitHorseStar()
    {
        Transform trans = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starTrans = null;
        TweenScale scale;
        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(TortaDorWindowMgr.CameraChoose.OnlyBox, transform);
        NGUITools.SetLayer(trans.gameObject, layer);
        starCam = GetTrans("CamStar").GetComponent<Camera>();
        starCam.cullingMask = 1 << layer;
        int camOriginalDepth = m_cameraStruct.m_depth;
        TortaDorTools.SetCameraDepth(starCam, camOriginalDepth + 1);


        // Same reveal logic as InitPetStar, driven by the mount star count and its own coroutine.
        Dictionary<int, StarShow> curStarDic = GetPetStarLevel(m_horseStar);
        Dictionary<int, StarShow> preStarDic = GetPetStarLevel(m_horseStar - 1);

        int popIndex = 0;
        for (int i = 1; i <= 5; i++)
        {
            if (curStarDic[i].m_isShow != preStarDic[i].m_isShow ||
                curStarDic[i].m_spriteName != preStarDic[i].m_spriteName)
            {
                popIndex = i;
                break;
            }
        }

        for (int i = 1; i <= 5; i++)
        {
            starTrans = GetTrans(trans, "star" + i);
            scale = starTrans.GetComponent<TweenScale>();
            if (preStarDic[i].m_isShow)
            {
                SetActive(starTrans, true);
                SetSprite(starTrans, preStarDic[i].m_spriteName);
                if (scale != null)
                    scale.enabled = false;
            }
            else
            {
                SetActive(starTrans, false);
            }

            if (i == popIndex && !m_AllAniEnd)
            {
                StartCoroutine(DealyAddStar_Horse(starTrans, curStarDic[i]));
            }

            starTrans = GetTrans(trans, "star" + i + "root");
            scale = starTrans.GetComponent<TweenScale>();
            if (scale != null)
            {
                scale.ResetToBeginning();
                scale.Play();
            }
        }
    }

    private void InitHorsePP(bool needHideSkill)
    {
        if (needHideSkill)
        {
            SetActive(GetTrans("newSkillRoot"), false);
            SetActive(GetTrans("noSkillRoot"), true);
        }
        else
        {
            SetActive(GetTrans("newSkillRoot"), true);
            SetActive(GetTrans("noSkillRoot"), false);
        }

        // Row names are filled in order from the first: with three pairs, fightCombat, critRoot
        // and lifeRoot show and the rest are hidden.
        string[] pTransText =
        {
            "fightCombat",
            "critRoot",
            "lifeRoot",
            "attRoot",
            "defRoot",
            "mDefRoot",
            "hitRoot",
            "dodgeRoot"
        };

        // The rows are found under the "add" node, not by name at the window root as in the pet
        // branch.
        Transform trans = GetTrans("add");

        LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
        // Lua returns table "1" with the before values and "2" with the after values. Each has
        // string keys "1" to "n", and each entry holds a label under "1" and a number under "2".
        Hashtable tableData = rideSys.GetLuaTableData("GetData", "GetPreNextNameAndValue", m_horseID);
        Hashtable preTable = (Hashtable) tableData["1"];
        Hashtable nextTable = (Hashtable) tableData["2"];
        int count = preTable.Count;

        for (int i = 0; i < pTransText.Length; i++)
        {
            Transform pTransItem = GetTrans(trans, pTransText[i]);
            int x = i + 1;
            if (x <= count)
            {
                SetActive(pTransItem, true);
                string reorder = x.ToString();
                string preValue_String = (string) ((Hashtable) (preTable[reorder]))["1"];
                int preValue_number = (int) ((double) ((Hashtable) (preTable[reorder]))["2"]);
                int nextValue_number = (int) ((double) ((Hashtable) (nextTable[reorder]))["2"]);
                SetHorseArrow(pTransItem, preValue_String, preValue_number, nextValue_number);
            }
            else
            {
                SetActive(pTransItem, false);
            }
        }

        // After the rows are filled, the ride system is told to show the combat change and a
        // RideSys_RefreshScore event is raised at once.
        WrapSys.Instance.RideSys_ShowCombatChange();
        EventSys.Instance.AddEventNow(EEventType.RideSys_RefreshScore, null, null);
    }

    private void InitHorseSkill()
    {
        LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
        Hashtable tableData = rideSys.GetLuaTableData("GetData", "GetPreNextSkill", m_horseID);
        // The previous and next skill IDs, unboxed as doubles and then truncated.
        int skillID_pre = (int) ((double) tableData["1"]);
        int skillID_next = (int) ((double) tableData["2"]);
        ResPetSkill pSkillInfo_pre =
            (ResPetSkill) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPetSkillList>(skillID_pre);
        ResPetSkill pSkillInfo_next =
            (ResPetSkill) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPetSkillList>(skillID_next);
        ResPetSkill[] allSkills = {pSkillInfo_pre, pSkillInfo_next};


        // The value returned by GetCurChangeID labels the two skills: 4 gives "lv.4" for the
        // previous skill and "lv.5" for the next.
        int starLevel = (int) rideSys.GetLuaDoubleData("GetData", "GetCurChangeID", m_horseID);
        Transform newSkillRoot = GetTrans("newSkillRoot");

        for (int i = 0; i < 2; i++)
        {
            int skillCount = i + 1;
            Transform newSkill = GetTrans(newSkillRoot, "newSkill" + skillCount);
            // Each loop turns off the card skill slot and shows the matching mount slot in its
            // place.
            SetActive(newSkill, false);
            newSkill = GetTrans(newSkillRoot, "newHorseSkill" + skillCount);
            SetActive(newSkill, true);
            ResPetSkill pSkillInfo = allSkills[i];
            // For the Arab locale, the name and description on each resource entry are replaced
            // with their TextData lookups, as in InitPetSkill.
            if (LocalSys.Instance.IsArab)
            {
                pSkillInfo.name = TextData.GetText(pSkillInfo.name);
                pSkillInfo.describ = TextData.GetText(pSkillInfo.describ);
            }

            LoadIcon(GetTrans(newSkill, "skillicon"), pSkillInfo.icon);
            SetLabel(GetTrans(newSkill, "newskillLabel"), pSkillInfo.name);
            SetQulity(GetTrans(newSkill, "frame"), pSkillInfo.quality);
            string temStr = pSkillInfo.describ;
            temStr = temStr.Replace("[05d300]", "[0b7200]");
            SetLabel(GetTrans(newSkill, "skillDescrib"), temStr.Replace("[f6b202]", "[370f03]"));
            SetLabel(GetTrans(newSkill, "lockTips"), "lv." + (starLevel + i));
        }
    }

    /// <summary>
    /// Draws the mount's final stars from m_horseStar. State 3 calls it directly, and the skip path
    /// queues it for state 2.
    /// </summary>
    private void ResetHorseStarIcon()
    {
        Transform trans = GetTrans(GetTrans("bottomLayer"), "star");
        Transform starTrans = null;
        Dictionary<int, StarShow> starDic = GetPetStarLevel(m_horseStar);
        for (int i = 1; i <= 5; i++)
        {
            starTrans = GetTrans(trans, "star" + i);
            if (starDic[i].m_isShow)
            {
                SetActive(starTrans, true);
                SetSprite(starTrans, starDic[i].m_spriteName);
            }
            else
            {
                SetActive(starTrans, false);
            }
        }
    }

    /// <summary>
    /// Mount version: 1.5 s to the reveal, then 3 s before the effect is hidden and the
    /// CombainLabel is made opaque. Unlike the card and pet versions, it doesn't switch the model
    /// to idle.
    /// </summary>
    private IEnumerator DealyAddStar_Horse(Transform node, StarShow starShow = null)
    {
        yield return new WaitForSeconds(1.5f);
        SetActive(node, true);
        if (starShow != null)
        {
            SetSprite(node, starShow.m_spriteName);
        }

        TweenScale scale = node.GetComponent<TweenScale>();
        if (scale != null)
        {
            scale.ResetToBeginning();
            scale.Play();
        }

        yield return new WaitForSeconds(3f);
        SetActive(SXfx, false);
        Transform transNew = GetTrans(GetTrans("newSkillRoot"), "CombainLabel");
        transNew.GetComponent<UILabel>().alpha = 1f;
        Transform transOld = GetTrans(GetTrans("noSkillRoot"), "CombainLabel");
        transNew.GetComponent<UILabel>().alpha = 1f;
    }

    private IEnumerator DelayPlayHorseIdle()
    {
        yield return new WaitForSeconds(4.5f); //怕坐骑动画播放完
        if (ani != null)
        {
            // Switches to idle at the current state's normalized time instead of restarting it
            // from zero.
            ani.Play("idle", 0, ani.GetCurrentAnimatorStateInfo(0).normalizedTime);
        }
    }

    #endregion
}
