/*
 * Runs the cut-scene overlay, driven by EventSys events registered when the window is created.
 * Subtitle events write text into one of two labels, and camera-animation and fight-UI events show
 * or hide the subtitle area and the skip button. Background events fade or flicker two tween
 * layers, and a clear event empties the first label. Subtitle timing is shared through the static
 * flag behind ISSubtitleFinish: each subtitle sets it, and Update clears it once the duration has
 * passed, or the second label's typewriter clears it when it finishes. InitWindowsDetail, which
 * runs on open, caches the components these handlers use, so the window must be opened before
 * those events arrive.
 */
using UnityEngine;

public class HandleCutSceneWindows : WindowRoot
{
    EventSys mEventSystem;
    /// <summary>
    /// Used as delayOnNewLine for the typewriter effects on both subtitle labels.
    /// </summary>
    private const float NewLineSpeed = -0.1f;

    private TweenAlpha m_bgTweenAlpha;

    private TweenAlpha m_ficerTweenAlpha;

    public override void InitWindow(bool open, int state)
    {
        InitCamera(open, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowsDetail();

            m_cameraStruct.m_uicamera.allowMultiTouch = true;
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        mEventSystem = GameRoot.GetGameSystem<EventSys>();
        // These handlers cast p1 and p2 directly, so senders must pass a SubtitleData here and a
        // boxed int and float for CutSceneBackGround, or the cast throws.
        mEventSystem.AddHander(EEventType.CutSceneSubtitle, (eventId, p1, p2) =>
        {
            HandleSutitleDisplay((CCutSceneSys.SubtitleData)p1);
        });

        mEventSystem.AddHander(EEventType.CutSceneCameraAnim, (eventID, p1, p2)=>
        {
            DisplaySubtitleBg();
        });

        mEventSystem.AddHander(EEventType.CutSceneFightUI, (eventId, p1, p2) =>
        {
            HiddenSubtitleBg();
        });

        mEventSystem.AddHander(EEventType.CutSceneBackGround, (eventId, p1 ,p2) =>
        {
            HandleBackground((int)p1, (float)p2);
        });

        mEventSystem.AddHander(EEventType.CutSceneClearSubtitle, (eventId, p1, p2) =>
        {
            HandleClearSubtitle();
        });

        if (LocalSys.Instance.IsSMT())
        {
            //--隐藏一个字幕栏
            SetLabel("SubtitleLabel_2", "");
        }

    }

    private void HandleClearSubtitle()
    {
        SetLabel(GetTrans("SubtitleLabel"),"");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        if(gb.name == "skipBtn")
        {
            mEventSystem.AddEventNow(EEventType.CutSceneSkip, null, null);
        }
    }

    private TypewriterEffect m_typeWriterEffect;

    private TypewriterEffect m_typeWriterEffect2;

    private void InitWindowsDetail()
    {
        m_typeWriterEffect = GetTrans("SubtitleLabel").GetComponent<TypewriterEffect>();
        m_typeWriterEffect2 = GetTrans("SubtitleLabel_2").GetComponent<TypewriterEffect>();

        // Only the first label's typewriter is switched off on open; HandleSutitleDisplay switches
        // it back on when a subtitle asks for typewriter mode.
        if(m_typeWriterEffect != null)
        {
            m_typeWriterEffect.enabled = false;
        }

        m_bgTweenAlpha = GetTrans("BackGroundRoot").GetComponent<TweenAlpha>();
        m_ficerTweenAlpha = GetTrans("FlickerRoot").GetComponent<TweenAlpha>();
        // The flicker layer starts fading forward on every opening.
        m_ficerTweenAlpha.PlayForward();
    }

    private float m_titleStartTime;

    private float m_titleDurationTime;

    /// <summary>
    /// Static so that ISSubtitleFinish can read it without an instance; true from when a subtitle
    /// is shown until its time runs out or the second label's typewriter finishes.
    /// </summary>
    private static bool m_hasSubtitleDis = false;

    public static bool ISSubtitleFinish
    {
        get
        {
            return !m_hasSubtitleDis;
        }
    }
    void Update()
    {
        if (!m_hasSubtitleDis)
        {
            return;
        }
        // For example, a subtitle shown at game time 10 with duration 3 is cleared on the first
        // Update after time 13. Only SubtitleLabel is blanked, and the second label keeps its
        // text.
        if ((GameRoot.m_gameTime - m_titleStartTime) > m_titleDurationTime)
        {
            m_hasSubtitleDis = false;
            SetLabel(GetTrans("SubtitleLabel"), "");
        }
    }
    private void HandleSutitleDisplay(CCutSceneSys.SubtitleData subtitle)
    {
        // Display type 0 uses the first label; any other value uses the second.
        if(subtitle.m_displayeType == 0)
        {
            SetLabel(GetTrans("SubtitleLabel"), TextData.GetText(subtitle.m_text));

            GetTrans("SubtitleLabel").GetComponent<UILabel>().fontSize = subtitle.m_fontSize;

            if (subtitle.m_isTypeWriter)
            {
                m_typeWriterEffect.enabled = true;

                m_typeWriterEffect.charsPerSecond = subtitle.m_numCharacter;
                
                m_typeWriterEffect.delayOnNewLine = NewLineSpeed;
            }
        }
        else
        {
            var typeEffect = GetTrans("SubtitleLabel_2").GetComponent<TypewriterEffect>();
            // Cleared before adding so that repeated subtitles do not stack finish handlers, each
            // of which would reset the shared flag.
            typeEffect.onFinished.Clear();
            typeEffect.onFinished.Add(new EventDelegate(()=>
            {
               m_hasSubtitleDis = false;
            }));

            SetLabel(GetTrans("SubtitleLabel_2"), TextData.GetText(subtitle.m_text));

            GetTrans("SubtitleLabel_2").GetComponent<UILabel>().fontSize = subtitle.m_fontSize;

            if (subtitle.m_isTypeWriter)
            {
                m_typeWriterEffect2.charsPerSecond = subtitle.m_numCharacter;
                // ResetToBeginning restarts the reveal for the newly set text; when typewriter
                // mode is off, this label keeps its previous speed settings.
                m_typeWriterEffect2.ResetToBeginning();

                m_typeWriterEffect2.delayOnNewLine = NewLineSpeed;
            }
        }

        // Timing starts for both display types, so Update may clear the flag before the second
        // label's typewriter finishes.
        m_titleStartTime = GameRoot.m_gameTime;
        m_titleDurationTime = subtitle.m_duration;

        m_hasSubtitleDis = true;
    }

    private void HiddenSubtitleBg()
    {
        SetActive(GetTrans("SubtitleRoot"), false);

        SetActive(GetTrans("skipBtn"), false);

        // Stops only the first label's typewriter; the second is left as it is.
        m_typeWriterEffect.enabled = false;
    }

    private void DisplaySubtitleBg()
    {
        SetActive(GetTrans("SubtitleRoot"), true);

        SetActive(GetTrans("skipBtn"), true);
    }

    private void HandleBackground(int fadeType, float duration = 0.233f)
    {
        if(!m_bgTweenAlpha.enabled)
            m_bgTweenAlpha.enabled = true;

        // 0 plays the background fade forward and 1 plays it in reverse, both over the given
        // duration. 3 restarts the flicker tween from its start, while 2 and any other value do
        // nothing.
        switch (fadeType)
        {
            case 0:
                {
                    m_bgTweenAlpha.duration = duration;
                    m_bgTweenAlpha.PlayForward();
                    break;
                }
            case 1:
                {
                    m_bgTweenAlpha.duration = duration;
                    m_bgTweenAlpha.PlayReverse();
                    break;
                }
            case 2:
                break;
            case 3:
                {
                    m_ficerTweenAlpha.duration = duration;
                    m_ficerTweenAlpha.ResetToBeginning();
                    m_ficerTweenAlpha.PlayForward();

                    break;
                }

            default:
                break;
        }
    }
}
