/*
 * Runs the new-player guide overlay. Opening the window resets its per-show state and blocks
 * clicks until a protection timer fires. SetGuider plays a teacher dialog animation that ends in
 * typewriter text, SetMask sets how much the screen is dimmed, and SetTarget makes Update keep the
 * guide finger on a target transform. Update also adds up the time since opening and, once the
 * configured time has passed, may show a skip button, which raises GuideUIShowTimeEnd when
 * pressed. Clicks go through HandleWidgetClick, which swallows input while the dialog is still
 * animating or typing.
 */
using UnityEngine;
using System.Collections;

public class HandleGuideWindow : WindowRoot
{
    /// <summary>
    /// Dialog panel, shown only when the guide type is the dialog type.
    /// </summary>
    private Transform m_bigTrans;
    private int m_guideType;
    /// <summary>
    /// Set by SetGuider and read by OnbgClicked, so a click on the mask only returns to the main
    /// city when this is true.
    /// </summary>
    private bool m_returnToMainCity = false;
    /// <summary>
    /// Reset on each open and set to true when the return or mask button is clicked, so other code
    /// can see that the background was clicked.
    /// </summary>
    public bool m_clickBG = false;
    /// <summary>
    /// Stays false after opening until the protection timer fires; until then HandleWidgetClick
    /// ignores every click.
    /// </summary>
    private bool m_canClick = false;

    //小图
    private Transform m_teachTip;
    private Transform m_teacherIco;
    private Transform m_arrow;
    private Transform m_dialog;
    private Transform m_name;
    /// <summary>
    /// Distance to the left of the rest position where the teacher icon starts its slide-in.
    /// </summary>
    private int m_teacherMoveDis = 400;
    private Transform m_skip;
    /// <summary>
    /// Original local position of the skip button's inner node, captured the first time it is
    /// shifted so that it can be restored later.
    /// </summary>
    private Vector3? m_skipNodePos = null;
    private Transform m_mask;

    //直接指引
    private Transform m_guideFinger;
    private Transform m_tip_root;

    /// <summary>
    /// Rest position of the teacher icon, captured once in SetUIElement and used as the end point
    /// of the slide-in.
    /// </summary>
    private Vector3 m_teacherPos;
    private bool m_isTyping = false;
    private bool m_isPlayAnimation = false;

    //目标物体
    private Transform m_targetTrans = null;
    private WindowRoot m_targetWindow = null;
    /// <summary>
    /// Kept so that Update can look the target up again by name if the stored transform later
    /// carries a different name.
    /// </summary>
    private string m_targetName;
    private Vector3 m_targetVec = new Vector3(0, 0, 0);
    //是否是主城
    private bool m_isMainCity = false;

    //是否更新
    private bool m_update;

    //时间
    private float m_updateInterval;
    private float m_disappearTime;
    /// <summary>
    /// Makes the time-out check in UpdateTime run only once per open.
    /// </summary>
    private bool m_hasSendGuideUIShowTimeEnd = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open,false,1000,false);
        base.InitWindow(open, state);

        // Per-show state is reset only when the window is opened, not when it is closed.
        if (open)
        {
            m_update = false;
            m_targetTrans = null;
            m_targetVec = Vector3.zero;

            m_clickBG = false;
            m_canClick = false;

            m_updateInterval = 0f;
            //判断隐藏时间
            m_hasSendGuideUIShowTimeEnd = false;
            SetActive(m_skip, false);
            // Number of seconds after opening before UpdateTime checks whether to show the skip
            // button.
            m_disappearTime = ConstantsData.GetValue(260001);

            // Clicks stay blocked until the guide protection time has passed.
            TimerSys.Instance.AddTimerEventByLeftTime(()=> { 
                m_canClick = true; 
            }, ConstantsData.GetValue(EnumConstants.EC_GuideProtectTime));

            // Multi-touch on the UI camera is allowed only while the game is in GameState.
            this.m_cameraStruct.m_uicamera.allowMultiTouch = GameRoot.Instance.GetCurStateType() == EGameStateType.GameState;
            
            // Under this locale the name label is shown with fixed text.
            if(LocalSys.Instance.IsME)
            {
                SetActive(this.GetTrans("teacher_bg/name"), true);
                this.SetLabel(GetTrans("teacher_bg/name"), "ليلى");
            }
        }
    }

    private void OnSkip()
    {
        EventSys.Instance.AddEvent(EEventType.GuideUIShowTimeEnd,null,null);
        SetActive(m_skip, false);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
    }


    private void SetUIElement()
    {
        m_bigTrans = this.GetTrans("big");
        m_teachTip = this.GetTrans("teach_tip1");
        m_teacherIco = this.GetTrans("teacher_ico");
        m_arrow = this.GetTrans("arrow");
        m_dialog = this.GetTrans("dialog");
        m_name = this.GetTrans("name");
        m_skip = this.GetTrans("skip");
        m_mask = this.GetTrans("mask");

        m_guideFinger = this.GetTrans("GuideFinger");
        m_tip_root = this.GetTrans("tip_root");

        m_teacherPos = m_teacherIco.transform.localPosition;
    }

    /// <summary>
    /// The skip button bypasses CheckBtnCanClick, but every button, skip included, still needs
    /// m_canClick and a finished dialog animation before it is handled.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (gb.name != "skipbtn" && !CheckBtnCanClick(gb))
        {
            return;
        }

        if (!m_canClick)
        {
            return;
        }
        //对话动画过程中 屏蔽掉用户输入
        if (OnWindowClicked())
            return;

        // m_clickBG is set before base.HandleWidgetClick runs, so the base handling already sees
        // the flag as true.
        switch (gb.name)
        {
            case "skipbtn":
                break;
            case "returnbtn":
                m_clickBG = true;
                break;
            case "newplayerguidemaskbtn":
                m_clickBG = true;
                break;
        }

        base.HandleWidgetClick(gb);

        // The actual actions run only after the base class has handled the click.
        switch (gb.name)
        {
            case "skipbtn":
                OnSkip();
                break;
            case "returnbtn":
                ReturnToMainCity();
                break;
            case "newplayerguidemaskbtn":
                OnbgClicked();
                break;
        }
    }

    //动画播放期间 以及打字机动画播放期间 跳过处理直接点击
    private bool OnWindowClicked()
    {
        // While the intro animation is playing, clicks are simply ignored.
        if (m_isPlayAnimation)
        {
            return true;
        }

        // The first click during typing shows the full text at once, and only a later click
        // reaches the buttons.
        if (m_isTyping)
        {
            TypewriterEffect type = m_dialog.GetComponent<TypewriterEffect>();
            type.Finish();

            return true;
        }

        return false;
    }
    //点击任意区域返回主城
    private void OnbgClicked()
    {
        // Only the dialog guide type, opened with the return flag, returns to the main city on a
        // mask click.
        if (m_guideType == (int)EGuideType.e_dialog)
        {
            if (m_returnToMainCity)
            {
                ReturnToMainCity();
            }
        }
    }
    //返回主城
    private void ReturnToMainCity()
    {
        TortaDorWindowMgr.Instance.ReturnToMainCity();
    }
    //////////////////////////////设置面板数据//////////////////////////////
    public void SetGuider(int guiderType, string text, bool returnToMainCity,bool onlyText)
    {
        // For the dialog type each '@' in the text becomes a line break, so "a@b" is shown on two
        // lines; other types only hide the dialog panel.
        m_guideType = guiderType;
        m_returnToMainCity = returnToMainCity;

        SetActive(m_bigTrans, guiderType == (int)EGuideType.e_dialog);

        if (guiderType == (int)EGuideType.e_dialog)
        {
            StartCoroutine(PlayAnimation(text.Replace('@', '\n'),onlyText));
        }
    }

    public void SetMask(int show)
    {
        // 0 hides the mask, 1 dims the screen at half alpha, 2 keeps the mask active but almost
        // invisible, and any other value leaves the mask unchanged.
        if (show == 0)
        {
            SetActive(m_mask, false);
        }
        else if (show == 1)
        {
            SetActive(m_mask, true);
            SetMaskAlpha(m_mask, 0.5f);
        }
        else if (show == 2)
        {
            SetActive(m_mask, true);
            SetMaskAlpha(m_mask, 0.01f);
        }
    }
    private void SetMaskAlpha(Transform trans, float alpha)
    {
        // The alpha is applied to the sprite of the mask's button child, not to the mask root.
        Transform tr = GetTrans(trans, "newplayerguidemaskbtn");
        UISprite img = tr.GetComponent<UISprite>();
        img.alpha = alpha;
    }


    public void SetTarget(Transform targetTrans,WindowRoot targetWindow,bool isMainCity)
    {
        // targetTrans must not be null, because its name is read at once; the call also switches
        // on tracking in Update.
        m_targetTrans = targetTrans;

        m_targetName = m_targetTrans.name;
        m_targetWindow = targetWindow;
        m_isMainCity = isMainCity;
        m_update = true;
    }

    protected void Update()
    {
        UpdateTime();

        if (!m_update)
            return;
        //没有目标物体
        if (m_targetTrans == null)
            return;
        // No tracking happens while the guide finger is missing or inactive.
        if (m_guideFinger == null || !NGUITools.GetActive(m_guideFinger.gameObject))
            return;

        // Main city targets are never followed; the finger keeps its current position.
        if (!m_isMainCity)
        {
            // If the stored transform now carries another name, the target is found again by name
            // under the target window, and tracking stops if it cannot be found.
            if (m_targetTrans.name != m_targetName)
            {
                m_targetTrans = NewPlayerGuideStepExecution.GetTrans(m_targetWindow.transform, m_targetName);
            }

            if (m_targetTrans == null)
                return;

            // Only x and y are compared and z is ignored, but when they differ the whole position,
            // z included, is copied.
            if (m_targetTrans.position.x != m_guideFinger.position.x
                || m_targetTrans.position.y != m_guideFinger.position.y)
            {
                m_guideFinger.position = m_targetTrans.position;
            }
        }
    }

    #region 时间更新
    /// <summary>
    /// The timer starts from zero at open. If the disappear time is 5 s, the first frame on which
    /// the total reaches 5 sets the flag, so modules 1, 9 and 42 return here and are never checked
    /// again during that open.
    /// </summary>
    private void UpdateTime()
    {
        m_updateInterval += Time.deltaTime;

        if(m_updateInterval>=m_disappearTime
            &&!m_hasSendGuideUIShowTimeEnd)
        {
            m_hasSendGuideUIShowTimeEnd = true;         

            NewPlayerGuideModuleType curModuleType = NewPlayerGuideSys.Instance.GetCurModule();

            if (curModuleType == NewPlayerGuideModuleType.Module1
                || curModuleType == NewPlayerGuideModuleType.Module9
                || curModuleType == NewPlayerGuideModuleType.Module42)
                return;

            //检查是否有活跃的子节点
            if (CheckHasNodeActive())
            {
                SetActive(m_skip, true);
                //重置skip位置
                if (curModuleType == NewPlayerGuideModuleType.Module40
                    || curModuleType == NewPlayerGuideModuleType.Module23)
                {
                    Transform node = GetTrans(m_skip, "GameObject");
                    // For these modules the inner node sits 100 units below its original place.
                    if (!m_skipNodePos.HasValue)
                        m_skipNodePos = node.localPosition;
                    // The shift is always measured from the cached original, so showing the button
                    // again still gives y of -100 for an original y of 0, not -200.
                    Vector3 basePos = m_skipNodePos.Value;
                    node.localPosition = new Vector3(basePos.x, basePos.y - 100, basePos.z);
                }
                else if (m_skipNodePos.HasValue)
                {
                    // Other modules put the node back at its cached original position if it was
                    // moved during an earlier show.
                    GetTrans(m_skip, "GameObject").localPosition = m_skipNodePos.Value;
                }
            }
        }
    }
    #endregion
    //检查是否有活跃的子节点
    private bool CheckHasNodeActive()
    {
        //遮罩
        if (NGUITools.GetActive(m_mask.gameObject))
        {
            return true;
        }
        //说话框
        if (NGUITools.GetActive(m_tip_root.gameObject))
        {
            Transform child = GetTrans(m_tip_root, "big");
            if (NGUITools.GetActive(child.gameObject))
            {
                return true;
            }
        }
        //指引
        //文字框
        Transform textRoot = GetTrans(m_guideFinger, "textBox_root");
        // Once textBox_root is active, its children alone decide the result and finger_root is
        // never checked.
        if (textRoot != null
            && NGUITools.GetActive(textRoot.gameObject))
        {
            bool hasNodeActive = false;
            for(int i=0;i<textRoot.childCount;i++)
            {
                Transform child = textRoot.GetChild(i);
                if (child == null)
                    continue;

                if(NGUITools.GetActive(child.gameObject))
                {
                    hasNodeActive = true;
                    break;
                }
            }

            return hasNodeActive;
        } 
        //手指
        Transform fingerRoot = GetTrans(m_guideFinger, "finger_root");

        if(fingerRoot!=null
            && NGUITools.GetActive(fingerRoot.gameObject))
        {
            bool hasNodeActive = false;

            for(int i=0;i<fingerRoot.childCount;i++)
            {
                Transform child = fingerRoot.GetChild(i);
                if (child == null)
                    continue;

                if(NGUITools.GetActive(child.gameObject))
                {
                    hasNodeActive = true;
                    break;
                }
            }

            return hasNodeActive;
        }

        return false;
    }

    //对话动画播放
    private IEnumerator PlayAnimation(string text,bool onlyText)
    {
        m_isPlayAnimation = true;
        // The label is cleared first so that text from an earlier show does not appear during the
        // animation.
        SetLabel(m_dialog, "");

        if (!onlyText)
        {
            SetActive(m_teacherIco, false);
            SetActive(m_arrow, false);
            SetActive(m_dialog, false);
            SetActive(m_name, false);

            //小图背景 透明度设为0
            UIWidget panelAlpha = m_teachTip.GetComponent<UIWidget>();
            // Only the alpha is set to zero, and the rgb values are kept, so the tween fades in
            // from fully transparent.
            panelAlpha.color = new Color(panelAlpha.color.r, panelAlpha.color.g, panelAlpha.color.b, 0);

            yield return new WaitForSeconds(0.2f);

            //创建一个动画
            TweenAlpha alpha = TortaDorTools.GetOrAddComponent<TweenAlpha>(m_teachTip.gameObject);
            alpha.from = 0f;
            alpha.to = 1f;
            alpha.duration = 0.21f;
            alpha.enabled = true;
            // The tween component is reused between shows, so it is reset to play again from its
            // start value.
            alpha.ResetToBeginning();
            alpha.PlayForward();

            yield return new WaitForSeconds(0.21f);

            yield return new WaitForSeconds(0.12f);

            SetActive(m_teacherIco, true);
            //创建一个动画
            TweenPosition position = TortaDorTools.GetOrAddComponent<TweenPosition>(m_teacherIco.gameObject);
            // If the rest x is 100, the icon moves from -300 to 120 and then settles back to 100.
            position.from = new Vector3(m_teacherPos.x - m_teacherMoveDis, m_teacherPos.y, m_teacherPos.z);
            position.to = new Vector3(m_teacherPos.x + 20, m_teacherPos.y, m_teacherPos.z);
            position.duration = 0.25f;
            position.enabled = true;
            position.ResetToBeginning();
            position.PlayForward();

            yield return new WaitForSeconds(0.25f);

            position.from = new Vector3(m_teacherPos.x + 20, m_teacherPos.y, m_teacherPos.z);
            position.to = m_teacherPos;
            position.duration = 0.25f;
            position.enabled = true;
            position.ResetToBeginning();
            position.PlayForward();
        }
        // This wait is the settle time after the second slide, or the only delay when onlyText is
        // true.
        yield return new WaitForSeconds(0.25f);

        SetActive(m_dialog, true);
        SetLabel(m_dialog, text);

        TypewriterEffect type = m_dialog.GetComponent<TypewriterEffect>();
        type.ResetToBeginning();

        // The animation flag is cleared before typing begins, so from now on a click finishes the
        // text at once.
        m_isPlayAnimation = false;
        m_isTyping = true;
        type.onFinished.Add(new EventDelegate(()=>{
            m_isTyping = false;
        }));


        SetActive(m_arrow, true);
        SetActive(m_name, true);

        // On overseas builds the whole line appears at once, without the typewriter effect.
        if (LocalSys.Instance.IsOverSea()
            || LocalSys.Instance.IsHuaWeiOverSea())
        {//国际服直接弹出对话
            type.Finish();
        }
    }
}
