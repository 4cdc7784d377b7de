/*
 * Shows a combat value change: the window slides in, the ToNum label counts from the old value to
 * the new one, then it slides out and closes. InitWindowDetail reads the static old and new
 * values, sets the icons and labels and starts the tween. Update drives the counting and closing
 * from GameRoot.m_gameTime, measured from the show time.
 */
using UnityEngine;

public class HandleCombatValueTipsWindow : WindowRoot {

    private const float TOTAL_WINDOW_SHOW_TIME = 1.2f;
    public static int m_oldCombatValue = 0;
    public static int m_newCombatValue = 0;
    TweenPosition m_tweenPos;
    float m_tweenPosDuration;
    float m_windowShowTime;

    int m_currentCombatValue;
    bool m_closing;
    bool m_up = true;


    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 1040, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }


    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_tweenPos = GetTrans("tweenPos").GetComponent<TweenPosition>();
        m_tweenPosDuration = m_tweenPos.duration;
    }


    void InitWindowDetail()
    {
        
        m_windowShowTime = GameRoot.m_gameTime;
        m_closing = false;

        // Removes the close handler added during an earlier showing, so finishing the forward
        // slide does not close the window at once.
        m_tweenPos.onFinished.Clear();

        m_currentCombatValue = m_oldCombatValue;

        if (m_oldCombatValue == m_newCombatValue)
        {
            //如果相等 没有变化 直接关闭面板
            InitWindow(false, 0);
        }

         if (m_newCombatValue > m_oldCombatValue )
         {
             m_up = true;
             SetAllActive(GetTrans("upIcon"));
             SetActive(GetTrans("DownIcon"), false);

             SetLabel(GetTrans("posNum"), m_newCombatValue);
         }else
         {
             m_up = false;
             SetAllActive(GetTrans("DownIcon"));
             SetActive(GetTrans("upIcon"), false);

             SetLabel(GetTrans("posNum"), m_oldCombatValue);
         }

        SetLabel(GetTrans("ToNum"), m_oldCombatValue);

        //offsetNum
        SetLabel(GetTrans("offsetNum"), Mathf.Abs(m_newCombatValue - m_oldCombatValue).ToString());

        m_tweenPos.PlayForward();

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshNewCombatValueWindow ,null ,null);
    }


    void Update()
    {
        // Counting waits until the slide-in has finished, so detTime stays negative during the
        // tween.
        float detTime = GameRoot.m_gameTime - m_windowShowTime - m_tweenPosDuration;

        if (detTime >= 0)
        {
            float realShowTime = detTime ;
            // The full difference is reached after one second: with old 100, new 300 and detTime
            // 0.5, this gives 100, so the label shows 200.
            int changeValue = (int)((m_newCombatValue - m_oldCombatValue) * realShowTime / 1.0f);
            m_currentCombatValue = m_oldCombatValue + changeValue;

            // Clamps to the target so the label never overshoots it once detTime passes one
            // second.
            if (m_up)
            {
                m_currentCombatValue = Mathf.Min(m_currentCombatValue, m_newCombatValue);
            }
            else
            {
                m_currentCombatValue = Mathf.Max(m_currentCombatValue, m_newCombatValue);
            }

            SetLabel(GetTrans("ToNum"), m_currentCombatValue);

        }
        //滑动表现动画处理
        if (detTime > TOTAL_WINDOW_SHOW_TIME && !m_closing)
        {
            // The flag makes the reverse tween and its handler start only once.
            m_closing = true;
            m_tweenPos.PlayReverse();

            m_tweenPos.onFinished.Add(new EventDelegate(() =>
            {
                // Pushes detTime far below zero, so Update stops rewriting the labels after
                // closing.
                m_windowShowTime = float.MaxValue;
                SetLabel(GetTrans("ToNum"), "");
                SetLabel(GetTrans("offsetNum"), "");
                InitWindow(false, 0);
            }));
        }
    }
}
