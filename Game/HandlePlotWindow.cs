/*
 * Runs a scripted dialogue scene between the player's hero and monsters. Opening the window reads
 * a plot ID from UITempDataPool, then each talk entry slides in the speaker's panel, types its
 * text with a typewriter effect and waits for a click or an auto-advance countdown. The flags
 * m_bCanClick, m_canClickPass and m_hasPlayTypeEffectFinish decide what a click does: the first
 * click finishes typing, and a later one advances. After the last entry the window fades out,
 * closes and reports the played plot to CPlotSys.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

public class HandlePlotWindow : WindowRoot
{
 /// <summary>
 /// Renders the hero and boss models; InitWindowDetail limits it to m_modelLayer.
 /// </summary>
 private Camera m_modelCamera;
 private ResPlot m_plot;
 /// <summary>
 /// Index into m_plot.talk of the line being shown; it is reset to 0 each time the window opens.
 /// </summary>
 private int m_talkIndex;
 private ResMonster m_monster;
 /// <summary>
 /// True once the current line may be dismissed. It is set by the typewriter finishing or by the
 /// protect-time timer, and cleared when a new line starts typing.
 /// </summary>
 private bool m_canClickPass;
 private bool m_hasPlayTypeEffectFinish = false;
 /// <summary>
 /// ID of the monster model now under "boss". InitMonster skips reloading when the next speaker
 /// resolves to the same ID.
 /// </summary>
 private int m_lastSpeakMonsterID = 0;
 /// <summary>
 /// Seconds before a finished line advances on its own, derived in CreateWindow by dividing the
 /// configured value by 1000.
 /// </summary>
 private double m_dAutoTalkTime;
 private TweenPosition m_heroTweenPos;
 private TweenPosition m_bossTweenPos;
 private TweenAlpha m_bgTweenAlpha;
 private TypewriterEffect m_currentTypeWriter;
 /// <summary>
 /// Speaker of the current line: 0 is the hero, 1 is the boss stored in UITempDataPool, and any
 /// other value is used directly as a monster ID.
 /// </summary>
 private int m_nowSpeaking;
 /// <summary>
 /// The label_dialog of the panel that last began typing. UIFadeOut dereferences it, so a line must
 /// have started typing before the scene can end.
 /// </summary>
 private Transform m_nowSpeakingDialog;
 
     public override void InitWindow(bool open = true,int state=0)
     {
		// Plot details load only when opening; closing from FinishPlot just runs the camera and
		// base logic.
		InitCamera(open,false);
		base.InitWindow(open, state);
        if (open == true)
        {
            InitWindowDetail();
		}
     }
    
     protected override void CreateWindow()
     {
		base.CreateWindow ();
        m_modelCamera = GetTrans("creatureCamera").GetComponent<Camera>();
        string skinName = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
        GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, skinName, RessStorgeType.RST_Never) as GameObject;
        gb.name = "Player";
        gb.transform.parent = GetTrans("hero");		
        gb.transform.localScale = new Vector3(1f, 1f, 1f);
        gb.transform.localEulerAngles = Vector3.zero;
        gb.transform.localPosition = Vector3.zero;
        ScaleParticle(gb);

        // Only the animator controller of the sex-specific knife prefab is needed. It is copied
        // into a new override controller for the hero, and the temporary weapon object is
        // destroyed.
        GameObject gbW = ResourceMgr.GetInstantiateAsset(RessType.RT_WeanponController, CAccMgr.Instance.Sex == 1 ? "male_knife" : "female_knife", RessStorgeType.RST_Never) as GameObject;
        Animator aW = gbW.GetComponent<Animator>();
        AnimatorOverrideController newController = new AnimatorOverrideController();
        newController.runtimeAnimatorController = aW.runtimeAnimatorController;
        Animator a = gb.GetComponent<Animator>();
        a.runtimeAnimatorController = newController;
        MonoBehaviour.Destroy(gbW);

        // Inactive children are included, so both dialog panels' typewriters get the speed and the
        // finish callback. When typing ends, the line becomes passable at once and that panel's
        // clickIcon appears.
        TypewriterEffect[] effects = m_currentTrans.GetComponentsInChildren<TypewriterEffect>(true);
        for (int index = 0; index < effects.Length; index++)
        {
            var effect = effects[index];
            effect.charsPerSecond = 15;
            effect.onFinished.Add(new EventDelegate(() =>
            {
                m_hasPlayTypeEffectFinish = true;
                m_canClickPass = true;
                if (m_canClickPass)
                {
                    SetActive(GetTrans(effect.transform.parent, "clickIcon"),true);
                }
            }));
        }
        
        m_bgTweenAlpha = TortaDorTools.GetOrAddComponent<TweenAlpha>(GetTrans("dialog_bg").gameObject);
        
        m_heroTweenPos = TortaDorTools.GetOrAddComponent<TweenPosition>(GetTrans("hero").gameObject);
        m_bossTweenPos = TortaDorTools.GetOrAddComponent<TweenPosition>(GetTrans("boss").gameObject);
        
        // Input controller events are ignored while the window is closed.
        EventSys.Instance.AddHander(EEventType.InputController, (eventId, p1, p2) =>
        {
            if (m_open)
            {
                this.HandleInputController((InputControllerSys.OperateItem)p1);
            }
        });
        
        // For example, a configured value of 5000 gives 5 seconds.
        m_dAutoTalkTime = ConstantsData.GetValue(EnumConstants.EC_PlotAutoTalkTime) / 1000f;
        SetLabel(GetTrans(GetTrans("over_btn"),"label"), TextData.GetText(192111));
    }

    private void InitMonster()
    {
        // Speaker 1 resolves to the boss ID left in UITempDataPool; if none is stored, ID stays 0.
        int ID = 0;
        if (m_nowSpeaking == 1)
        {
            object o = UITempDataPool.GetData(EnumUITempData.ETD_PlotBossID);
            if (o != null)
            {
                ID = (int)o;
            }
        }
        else
        {
            ID = m_nowSpeaking;
        }
        // Same monster as last time: the existing model under "boss" is kept.
        if (m_lastSpeakMonsterID == ID)
        {
            return;
        }
        m_lastSpeakMonsterID = ID;
        m_monster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(ID) as ResMonster;

        GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, m_monster.modelPath, RessStorgeType.RST_Never) as GameObject;
        NGUITools.SetLayer(gb, GetTrans("boss").gameObject.layer);
        gb.name = "Boss";
        
        // Old models under "boss" are destroyed before the new one is parented there.
        for (int i = 0; i < GetTrans("boss").childCount; i++)
        {
            GameObject.DestroyImmediate(GetTrans("boss").GetChild(i).gameObject);
        }
        gb.transform.parent = GetTrans("boss");
        // A modelScale of 0 means unscaled; any other value is multiplied by
        // Constants.VALUE_RATIO.
        gb.transform.localScale = Vector3.one * (m_monster.modelScale == 0 ? 1f : m_monster.modelScale * Constants.VALUE_RATIO);
        gb.transform.localEulerAngles = Vector3.zero;
        gb.transform.localPosition = Vector3.zero;
        // Per-monster placement tweaks: 19001 is shrunk to 60% and raised 0.85 units, and 19095 to
        // 19098 get a fixed rotation.
        if (19001 == ID)
        {
            gb.transform.localScale = gb.transform.localScale * 0.6f;
            gb.transform.localPosition += new Vector3(0, 0.85f, 0);
        }

        if (19095 == ID ||
            19096 == ID ||
            19097 == ID ||
            19098 == ID)
        {
            gb.transform.localRotation = Quaternion.Euler(new Vector3(-90f, -160f, 0f));
        }
        
		ScaleParticle(gb);
		
        Animator anim = gb.GetComponent<Animator>();
        AnimatorOverrideController newController = new AnimatorOverrideController();
        newController.runtimeAnimatorController = anim.runtimeAnimatorController;
        // A clip counts as a talk pose when the last underscore-separated part of its name is
        // "talkPose", as in "boss_idle_talkPose". In that case the "talkPose" state is played from
        // its start on layer 0.
        foreach (AnimationClipPair pair in newController.clips)
        {
            string[] animTypePart = System.Text.RegularExpressions.Regex.Split(pair.originalClip.name, "_");
            string animType = animTypePart[animTypePart.Length - 1];
            if (animType == "talkPose")
            {
                anim.Play("talkPose", 0, 0);
            }
        }
        
    }

    /// <summary>
    /// Resizes the model's particle systems to the model's world scale on x.
    /// </summary>
    private void ScaleParticle(GameObject gb)
    {
		WindowRoot.AutoSizeParticle (gb, gb.transform.lossyScale.x);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        var goName = gb.name;
        // Any widget whose name contains "dialog", such as dialog0 or dialog1, is handled as a
        // dialog click.
        if (goName.Contains("dialog"))
        {
            goName = "dialog";
        }
        switch (goName)
        {
            case "dialog":
                HandleClick(gb.transform);
                break;
            // Skipping the scene requires the same two gates as advancing a line.
            case "over_btn":
                if (m_bCanClick)
                {
                    if (m_canClickPass)
                    {
                        UIFadeOut();
                    }
                }
                break;
            default:
                break;
        }
	}

    private int m_modelLayer = -1;
    private bool m_bFirstFadeIn = true;
    private DateTime m_LastTalkTime = DateTime.Now;
    private bool m_bCanClick = true;
	
    private void InitWindowDetail()
    {
        // A model layer is reserved once per window instance and reused on later opens.
        if (m_modelLayer == -1)
        {
            m_modelLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        }
        m_bFirstFadeIn = true;
        // The model camera sees only that layer and draws one depth above the window's camera, so
        // the hero and boss render over the UI.
        m_modelCamera.cullingMask = 1 << m_modelLayer;
        TortaDorTools.SetCameraDepth(m_modelCamera,m_cameraStruct.m_depth + 1);
        NGUITools.SetLayer(GetTrans("hero").gameObject, m_modelLayer);
        NGUITools.SetLayer(GetTrans("boss").gameObject, m_modelLayer);
        
        // The plot ID must be stored in UITempDataPool before opening; unboxing a missing value
        // throws.
        int plotID = (int)UITempDataPool.GetData(EnumUITempData.ETD_PlotTalkID);
        m_plot = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlotList>(plotID) as ResPlot;
        m_talkIndex = 0;
        InitTalk();
    }

    private void InitTalk()
    {
        ResPlotTalk talk = m_plot.talk[m_talkIndex];
        // The panel slides in again only when the speaker changes or the window has just opened.
        // Otherwise the text types straight into the visible panel.
        bool isChange = (m_nowSpeaking != talk.From);
        if (m_bFirstFadeIn == true)
        {
            isChange = true;
        }
        m_nowSpeaking = talk.From;
        
        Transform heroTrans = GetTrans("dialog0");
        Transform bossTrans = GetTrans("dialog1");
        SetActive(GetTrans(heroTrans, "label_dialog"), false);
        SetActive(GetTrans(heroTrans, "label_name"), false);
        SetActive(GetTrans(heroTrans, "clickIcon"), false);
        SetActive(GetTrans(bossTrans, "label_dialog"), false);
        SetActive(GetTrans(bossTrans, "label_name"), false);
        SetActive(GetTrans(bossTrans, "clickIcon"), false);
        
        // Clicks stay blocked until BeginTypeWriter runs, which may come only after the slide-in
        // coroutine ends.
        m_bCanClick = false;
        if (isChange == true)
        {
            StartCoroutine("PlayAnimationIn");
        }
        else
        {
            BeginTypeWriter();
        }
        m_bFirstFadeIn = false;
        // Restarts the auto-advance countdown read by UpdateCountDown.
        m_LastTalkTime = DateTime.Now;
    }

   
    /// <summary>
    /// A click during typing finishes the text. A click after typing, once passing is allowed,
    /// moves to the next line, or fades out after the last one.
    /// </summary>
    private void HandleClick(Transform trans)
    {
        if (!m_bCanClick)
        {
			return;
        }
	
	    if (m_hasPlayTypeEffectFinish == false)
	    {
	        // If no line has started typing, there is nothing to finish and the click does
	        // nothing.
	        if (null != m_nowSpeakingDialog)
	        {
	            m_currentTypeWriter = m_nowSpeakingDialog.GetComponent<TypewriterEffect>();
	            m_hasPlayTypeEffectFinish = true;
	            m_currentTypeWriter.Finish();
                return;
            }
        }
	    else
	    {
	        if (m_canClickPass)
	        {
	            m_talkIndex++;
	            // For example, with 3 talk entries, a click on index 2 makes it 3 and ends the
	            // scene.
	            if (m_talkIndex >= m_plot.talk.Count)
	            {
	                UIFadeOut();
	                return;
	            }
	            InitTalk();
            }
        }
    }

    private void UIFadeOut()
    {
        // Removes any finish callbacks before the tweens play backward.
        m_heroTweenPos.onFinished.Clear();
        m_bossTweenPos.onFinished.Clear();
        TweenPosition tween = null;
        // Only the panel of the last speaker slides back out.
        if (m_nowSpeaking == 0)
        {
            tween = m_heroTweenPos;
        }
        else
        {
            tween = m_bossTweenPos;
        }
        tween.PlayReverse();
        m_bgTweenAlpha.PlayReverse();
        StartCoroutine("FinishPlot");
        SetActive(m_nowSpeakingDialog, false);
        SetActive(GetTrans(m_nowSpeakingDialog.parent, "label_name"), false);
	    // The next open will fade the background in again.
	    m_bFirstFadeIn = true;
    }

    private IEnumerator FinishPlot()
    {
        // Waits for the background fade-out before closing the window and reporting the plot.
        yield return new WaitForSeconds(m_bgTweenAlpha.duration);
         
        InitWindow(false);
        CPlotSys.Instance.SendPlayPlot(m_plot.ID, m_plot.condition);
        EventSys.Instance.AddEventNow(EEventType.ChangeTarget, 0, (CPlotSys.PlotTriggerType)m_plot.condition);
        StopAllCoroutines();
    }
    
    private void BeginTypeWriter()
    {
        // Clicks are re-enabled here, at the point where the text starts.
        m_bCanClick = true;
        Transform dialogTrans = null;
        // Any speaker other than 0 uses the boss panel, named after the loaded monster or left
        // blank.
        switch (m_nowSpeaking)
        {
            case 0:
                dialogTrans = GetTrans("dialog0");
                SetAllActive(GetTrans("dialog0"));
                SetLabel(GetTrans(dialogTrans,"label_name"),CAccMgr.Instance.Name);
                SetActive(GetTrans("dialog1"), false);
                break;
            default:
                dialogTrans = GetTrans("dialog1");
                SetAllActive(GetTrans("dialog1"));
                SetLabel(GetTrans(dialogTrans, "label_name"), m_monster != null ? m_monster.name : "");
                SetActive(GetTrans("dialog0"), false);
                break;
        }
        m_canClickPass = false;
        
        ResPlotTalk talk = m_plot.talk[m_talkIndex];
		// Placeholders in the talk text are replaced with the player name and, when a monster is
		// loaded, with its name.
		string talkStr = talk.Content.Replace ("#MaleName#", CAccMgr.Instance.Name);

        if (m_monster != null)
        {
            talkStr = talkStr.Replace("#BossName#", m_monster.name);
        }
        talkStr = talkStr.Replace("\\n", "\n"); // 替换成换行符号
        m_currentTypeWriter = dialogTrans.GetComponentInChildren<TypewriterEffect>();
        m_nowSpeakingDialog = GetTrans(dialogTrans, "label_dialog");
        SetLabel(m_nowSpeakingDialog, talkStr);
        m_currentTypeWriter.ResetToBeginning();
        SetActive(GetTrans(dialogTrans, "clickIcon"), false);
        m_hasPlayTypeEffectFinish = false;
        
		// After EC_PlotProtectTime the dialog's animator is disabled. If typing has finished by
		// then, the second timer makes the line passable and shows its clickIcon.
		TimerSys.Instance.AddTimerEventByLeftTime (()=>{
			Animator _ani = dialogTrans.GetComponentInChildren<Animator>();
			if (null != _ani)
			{
				dialogTrans.GetComponentInChildren<Animator>().enabled = false;
			}
		}, ConstantsData.GetValue(EnumConstants.EC_PlotProtectTime));
		
		TimerSys.Instance.AddTimerEventByLeftTime (()=>{
			if (m_hasPlayTypeEffectFinish)
			{
				m_canClickPass = true;
				Transform clickIcon = GetTrans (dialogTrans, "clickIcon");
				if (null != clickIcon) {
					SetActive (clickIcon, true);
				}
			}
		}, ConstantsData.GetValue(EnumConstants.EC_PlotProtectTime));
		
        // When LocalSys reports an overseas region, the whole line is shown at once without
        // typing.
        if (LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            m_hasPlayTypeEffectFinish = true;
            m_currentTypeWriter.Finish();
        }
    }

    private IEnumerator PlayAnimationIn()
    {
        // Only the first slide-in of a plot fades the background in, but every slide-in waits for
        // the fade's duration.
        if (m_bFirstFadeIn)
        {
            m_bgTweenAlpha.PlayForward();
        }
        
        yield return new WaitForSeconds(m_bgTweenAlpha.duration);
        
        Transform heroTrans = GetTrans("dialog0");
        Transform bossTrans = GetTrans("dialog1");
        TweenPosition tween = null;
        if (m_nowSpeaking == 0)
        {
            SetActive(heroTrans, true);
            SetActive(bossTrans, false);
            tween = m_heroTweenPos;
        }
        else
        {
            // A monster speaker's model is loaded before the boss panel is shown.
            InitMonster();
            SetActive(heroTrans, false);
            SetActive(bossTrans, true);
			tween = m_bossTweenPos;
		}
        // A tween left in the Forward direction by its previous play is rewound, so it slides in
        // from the start again.
        if (tween.direction == AnimationOrTween.Direction.Forward)
        {
            tween.ResetToBeginning();
        }
        tween.PlayForward();

        yield return new WaitForSeconds(tween.duration);

        BeginTypeWriter();
    }

    void UpdateCountDown()
    {
        // For example, with 5 seconds configured and 3.2 elapsed, diff is 1.8 and the label shows
        // Math.Ceiling(1.8) = 2. At 0 or below it calls HandleClick, whose gates decide whether
        // the line advances. Only InitTalk resets m_LastTalkTime, so the call repeats every frame
        // until the line does advance.
        var dt = DateTime.Now - m_LastTalkTime;
        var diff = m_dAutoTalkTime - dt.TotalSeconds;
        if (diff <= 0)
        {
            HandleClick(null);
            return;
        }
        Transform heroTrans = GetTrans("dialog0");
        Transform bossTrans = GetTrans("dialog1");
        Transform countDownLabel = null;
        // The countdown label belongs to whichever dialog panel is active.
        if (heroTrans.gameObject.activeSelf)
        {
            countDownLabel = GetTrans(heroTrans, "time");
        }
        else
        {
            countDownLabel = GetTrans(bossTrans, "time");
        }

        // The number shows only while a finished line waits to be passed; otherwise the label is
        // cleared.
        if (diff > 0 && m_canClickPass && m_bCanClick && m_hasPlayTypeEffectFinish)
        {
            SetLabel(countDownLabel, TextData.GetText(192110,string.Format("{0:0}",Math.Ceiling(diff))));
        }
        else
        {
            SetLabel(countDownLabel, "");
        }
    }

    void Update()
    {
        base.Update();
        UpdateCountDown();
    }
    
}
