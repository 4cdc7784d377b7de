/*
 * Plays the animation that shows a newly unlocked game function, triggered by a UI event that
 * carries either an OpenFunctionEffectData or a function id plus a target transform. Functions
 * tied to a building get a short effect at the target. UI functions get an effect that flies from
 * the centre to the target button. Timer callbacks chain each stage to the next. The last stage
 * clears m_isPlayingAnimation and fires the one-shot static m_playAninFinishCB, which other code
 * can set before the animation ends.
 */
using UnityEngine;

using zenrelin;

public class HandleMessageWindow : WindowRoot
{
    public delegate void CB();
    public static CB m_playAninFinishCB = null;
    /// <summary>
    /// m_isPlayingAnimation is set to true when the animation starts and false when its final timer
    /// step runs.
    /// </summary>
    public static bool m_isPlayingAnimation;

    private bool m_isShowMenu = true;
    private bool m_isShowSystemMsg = false;
    private Transform m_noticeTrans;
    private float m_curShowMsgStartTime = 0f;

    private bool m_isCanPlay=false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 30);   
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // p1 is either a ready-made OpenFunctionEffectData, or a function id sent together with a
        // target Transform in p2. The second form is always treated as a UI function, not one in a
        // building.
        EventSys.Instance.AddHander(EEventType.UI_Msg_HandleNewFunctionOpen, delegate(EEventType eventId, object p1, object p2)
        {
            if (p1 is OpenFunctionEffectData)
            {
                HandleNewFunctionOpen((OpenFunctionEffectData)p1);
            }		
            else if(p1 != null && p2 != null)
            {
                // p1 must hold a boxed double here: unboxing needs the exact type, and the value
                // is then truncated to an int.
                int functionID = (int)(double)p1;                	
                Transform toTrans = (Transform)p2;

                OpenFunctionEffectData openData = new OpenFunctionEffectData(functionID, toTrans, false);
                HandleNewFunctionOpen(openData);
            }
        });

        m_noticeTrans = GetTrans("notice_root");
        SetActive(m_noticeTrans, false);

        m_curShowMsgStartTime = GameRoot.m_gameTime;
    }

    /// <summary>
    /// InitWindowDetail runs on every open and puts all effects back in their starting state. Only
    /// fxRoot, the parent used for placing effects, stays active.
    /// </summary>
    private void InitWindowDetail()
    {
        SetActive(GetTrans("fxRoot"), true);
        SetActive(GetTrans("functionFrame"), false);
        SetActive(GetTrans("cover"), false);
        SetActive(GetTrans("coverBg"), false);
        SetActive(GetTrans("fx_xingongneng_ui_01"), false);
        SetActive(GetTrans("fx_xingongneng_ui_02"), false);
        SetActive(GetTrans("fx_xingongneng_ui_03"), false);
        SetActive(GetTrans("fx_kaiqi_chuzheng"), false);
    }

    private void HandleNewFunctionOpen(OpenFunctionEffectData openData)
    {
        int funcId = openData.m_funcID;
        Transform toTrans = openData.m_targetTrans;
        bool isInBuilding = openData.m_isInBuilding;

        m_isPlayingAnimation = true;
        // Calling InitWindow with its defaults opens the window and resets every effect before
        // this animation starts.
        InitWindow();
        SetActive(GetTrans("cover"), true);
        ResOpenNewFunctionAdvance funcRes = OpenFunctionAdvanceSys.Instance.GetFunctionByID(funcId);
        LoadIcon(GetTrans("icon"), funcRes.SmallIcon);

        if (isInBuilding)
        {
            SetActive(GetTrans("functionFrame"), false);
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                SetActive(GetTrans("functionFrame"), false);
                // The target's world position is converted into fxRoot's local space, so the
                // effect appears over the target whatever the parent hierarchy is.
                GetTrans("fx_kaiqi_chuzheng").localPosition = GetTrans("fxRoot").InverseTransformPoint(toTrans.position);
                SetActive(GetTrans("fx_kaiqi_chuzheng"), true);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                {
                    SetActive(GetTrans("fx_kaiqi_chuzheng"), false);
                    SetActive(GetTrans("cover"), false);
                    m_isPlayingAnimation = false;
                    // Because the callback is cleared after it is called, each assigned callback
                    // fires once. A callback assigned from inside the callback is cleared too.
                    if (m_playAninFinishCB != null)
                    {
                        m_playAninFinishCB();
                    }
                    m_playAninFinishCB = null;
                }, 0.5f);
            }, 0.1f);
        }
        else
        {
            CDebug.LogError("ui 类功能开启");
            SetActive(GetTrans("functionFrame"), true);
            SetActive(GetTrans("coverBg"), true);
            SetActive(GetTrans("fx_xingongneng_ui_01"), true);
            // The target button stays hidden until the flying effect reaches it, and then it is
            // shown again.
            SetActive(toTrans, false);
            // After 10 frame ticks of TimerSys, the flying effect appears at fxRoot's origin. The
            // 30-tick step below then moves it to the target over 0.7.
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
            {
                SetActive(GetTrans("fx_xingongneng_ui_02"), true);
                GetTrans("fx_xingongneng_ui_02").localPosition = Vector3.zero;
            }, 10);
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
            {
                SetActive(GetTrans("functionFrame"), false);
                TortaDorTools.AddTweenPosition(GetTrans("fx_xingongneng_ui_02"), toTrans, 0.7f, delegate()
                {
                    SetActive(GetTrans("fx_xingongneng_ui_02"), false);
                    GetTrans("fx_xingongneng_ui_03").localPosition = GetTrans("fxRoot").InverseTransformPoint(toTrans.position);

                    SetActive(GetTrans("fx_xingongneng_ui_03"), true);
                    SetActive(toTrans, true);
                    SetActive(GetTrans("coverBg"), false);
                    // The arrival effect remains for 0.75 before the window cleans up and reports
                    // that the animation is finished.
                    TimerSys.Instance.AddTimerEventByLeftTime(delegate()
                    {
                        SetActive(GetTrans("fx_xingongneng_ui_03"), false);
                        SetActive(GetTrans("fx_xingongneng_ui_01"), false);
                        SetActive(GetTrans("cover"), false);
                        m_isPlayingAnimation = false;
                        if (m_playAninFinishCB != null)
                        {
                            m_playAninFinishCB();
                        }
                        m_playAninFinishCB = null;
                    }, 0.75f);
                });
            }, 30);
        }
    }
}
