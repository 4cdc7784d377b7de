/*
 * A shared modal dialog whose button layout and text area depend on the state passed to
 * InitWindow. Callers put the title, the content text or text id, the button text ids and the
 * OK/No callbacks into static fields before opening it. Callbacks sit in two queues paired by
 * position, so a dialog set up while another is still pending does not overwrite the earlier
 * callbacks. Closing resets the text fields to their defaults and removes the head entry of each
 * queue. Input controller events are forwarded only while the window is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HandleSecErrorWindow : WindowRoot
{
    /// <summary>
    /// Callbacks are invoked with the dialog itself and the clicked button object.
    /// </summary>
    public delegate void CallBack(object p1 = null, object p2 = null);

    /// <summary>
    /// Kept so that clicks in state 3 can skip the base click handling.
    /// </summary>
    int m_state;
    Transform m_contentTypeTrans;
    Transform m_contentTrans;

    /// <summary>
    /// Backed by a queue. Reading peeks at the head without removing it, assigning null drops only
    /// the head, and assigning a callback appends it. Each dialog should therefore leave exactly
    /// one entry behind when it clears. A dialog sets its OK callback before its No callback, and
    /// the No queue holds an empty entry for a dialog that set only OK.
    /// </summary>
    public static CallBack m_okCallBack
    {
        get
        {
            if (m_okCallBackQueue.Count > 0)
            {
                return m_okCallBackQueue.Peek() as CallBack;
            }

            return null;
        }
        set
        {
            if (value == null)
            {
                if (m_okCallBackQueue.Count > 0)
                {
                    // Assigning null to an empty queue does nothing.
                    m_okCallBackQueue.Dequeue();
                }
            }
            else
            {
                m_okCallBackQueue.Enqueue(value);
            }
        }
    }

    public static CallBack m_noCallBack
    {
        get
        {
            if (m_noCallBackQueue.Count > 0)
            {
                return m_noCallBackQueue.Peek() as CallBack;
            }

            return null;
        }
        set
        {
            if (value == null)
            {
                if (m_noCallBackQueue.Count > 0)
                {
                    m_noCallBackQueue.Dequeue();
                }
            }
            else
            {
                // Each earlier dialog that set only OK gets its empty No entry first.
                while (m_noCallBackQueue.Count < m_okCallBackQueue.Count - 1)
                {
                    // For example, if the OK queue holds 3 entries and the No queue none, two
                    // empty entries are added first, so the new No callback lands at index 2,
                    // beside the current OK callback.
                    m_noCallBackQueue.Enqueue(null);
                }
                m_noCallBackQueue.Enqueue(value);
            }
        }
    }



    /// <summary>
    /// Entry n of this queue belongs to the same dialog as entry n of the No queue; 5 is only the
    /// starting capacity.
    /// </summary>
    static Queue m_okCallBackQueue = new Queue(5);
    /// <summary>
    /// When true, a click on the collider resets the text fields; it does not touch the callbacks
    /// or close the window.
    /// </summary>
    public static bool m_canClickCollider = false;
    static Queue m_noCallBackQueue = new Queue(5);
    /// <summary>
    /// -1 means m_contentStr is shown as given; 0 or more makes opening look the text up and
    /// replace m_contentStr.
    /// </summary>
    public static int m_contentID = -1;
    /// <summary>
    /// ResetData restores this default and the No default after each use.
    /// </summary>
    public static int m_yesTextID = 1023;
    public static int m_noTextID = 1024;
    public static string m_titleStr = null;
    public static string m_contentStr = null;
    

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Registered once, when the window is created. The handler runs on every InputController
        // event but forwards it only while the window is open, treating p1 as an OperateItem.
        EventSys.Instance.AddHander(EEventType.InputController,(eventId,p1,p2)=>{
            if (m_open)
            {
                HandleInputController((InputControllerSys.OperateItem)p1);
            }
        });
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false,-1, false);
        base.InitWindow(open, state);

        m_state = state;

        if (open)
        {
            #region hide

            // The label is reused across openings and state 5 sets it to left alignment, so every
            // opening first puts it back to centre.
            if (GetTrans("topCotent").GetComponent<UILabel>() != null)
            {
                GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Center; 
            }

            SetActive(GetTrans("topType"), true);
            SetActive(GetTrans("centerType"), true);

            #endregion

            switch (state)
            {
                // States 0 and 106 show a single OK button labelled with m_yesTextID.
                case 0:
                case 106:
                    {
                        SetActive(GetTrans("YesBtn"), false);
                        SetActive(GetTrans("NoBtn"), false);
                        SetActive(GetTrans("OKBtn"), true);

                        SetLabel(GetTrans("OKBtn"), TextData.GetText((EnumText)m_yesTextID));

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;

                case 1:
                    {
                        SetActive(GetTrans("OKBtn"), false);
                        SetActive(GetTrans("YesBtn"), true);
                        SetActive(GetTrans("NoBtn"), true);

                        SetLabel(GetTrans("YesBtn"), TextData.GetText((EnumText)m_yesTextID));
                        SetLabel(GetTrans("NoBtn"), TextData.GetText((EnumText)m_noTextID));

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;

                // States 2 and 107 show no button at all and put the content in the centre area
                // instead of the top one.
                case 2:
                case 107:
                    {
                        SetActive(GetTrans("YesBtn"), false);
                        SetActive(GetTrans("NoBtn"), false);
                        SetActive(GetTrans("OKBtn"), false);

                        m_contentTypeTrans = GetTrans("centerType");
                        m_contentTrans = GetTrans("centerCotent");
                    }
                    break;
                // State 3 uses fixed text ids for both buttons and ignores m_yesTextID and
                // m_noTextID.
                case 3:
                    {
                        SetActive(GetTrans("OKBtn"), false);
                        SetActive(GetTrans("YesBtn"), true);
                        SetActive(GetTrans("NoBtn"), true);

                        SetLabel(GetTrans("YesBtn"), TextData.GetText(400002));
                        SetLabel(GetTrans("NoBtn"), TextData.GetText(400029));

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;
                case 4:
                    {
                        SetActive(GetTrans("YesBtn"), false);
                        SetActive(GetTrans("NoBtn"), false);
                        SetActive(GetTrans("OKBtn"), true);

                        SetLabel(GetTrans("OKBtn"), TextData.GetText(400002));

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;
                case 5:
                    {
                        SetActive(GetTrans("YesBtn"), false);
                        SetActive(GetTrans("NoBtn"), false);
                        SetActive(GetTrans("OKBtn"), true);

                        SetLabel(GetTrans("OKBtn"), TextData.GetText((EnumText)m_yesTextID));
                        GetTrans("topCotent").GetComponent<UILabel>().alignment = NGUIText.Alignment.Left;

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;
                // State 108 shows Yes and No without setting their labels, so the buttons keep the
                // text from the last dialog that set it.
                case 108:
                    {
                        SetActive(GetTrans("OKBtn"), false);
                        SetActive(GetTrans("YesBtn"), true);
                        SetActive(GetTrans("NoBtn"), true);

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;
                case 109:
                    {
                        SetActive(GetTrans("YesBtn"), false);
                        SetActive(GetTrans("NoBtn"), false);
                        SetActive(GetTrans("OKBtn"), true);

                        m_contentTypeTrans = GetTrans("topType");
                        m_contentTrans = GetTrans("topCotent");
                    }
                    break;
            }

            // Both containers are hidden, and then only the one the state chose is shown again.
            // For a state the switch does not list, the container and label from the previous
            // opening stay in use.
            SetActive(GetTrans("topType"), false);
            SetActive(GetTrans("centerType"), false);
            SetActive(m_contentTypeTrans, true);

            if (m_contentID >= 0)
            {
                m_contentStr = TextData.GetText((EnumText)m_contentID);
                // A missing text entry shows as "ERROR " plus the id, for example "ERROR 12".
                if (m_contentStr == null)
                    m_contentStr = "ERROR " + m_contentID;
            }

            SetLabel(m_contentTrans,(m_contentStr == null?"":m_contentStr));
            SetLabel(GetTrans("title"),(m_titleStr == null ? "" : m_titleStr));
        }
        else
        {
            // Each close removes exactly one entry from each queue, the one that belongs to this
            // dialog.
            ResetData();
            ResetCbk();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb))
        {
            return;
        }

        string name = gb.name;

        // In state 3 the base click handling is skipped; the OK/No handling below still runs.
        if (m_state != 3)
        {
            base.HandleWidgetClick(gb);
        }

        switch (name)
        {
            case "YesBtn":
            case "OKBtn":
                {
                    HandleOK(gb);
                }
                break;
            case "NoBtn":
                {
                    HandleNO(gb);
                }
                break;
            case "collider":
                {
                    OnClickCollider();
                }
                break;
        }
    }

    /// <summary>
    /// Writes to whichever label the last opening chose.
    /// </summary>
    public void SetContent(string str)
    {
        SetLabel(m_contentTrans, str);
    }

    void OnClickCollider()
    {
        if (m_canClickCollider)
        {
            ResetData();
        }
    }

    /// <summary>
    /// OK only calls the head callback. Nothing here resets the text or closes the window
    /// afterwards.
    /// </summary>
    void HandleOK(GameObject gb)
    {
        if (m_okCallBack != null)
        {
            m_okCallBack(this, gb);
        }
    }

    void HandleNO(GameObject gb)
    {
        // The text is reset before the callback runs, so a No callback that reopens the dialog can
        // set fresh text.
        ResetData();

        if (m_noCallBack != null)
        {
            m_noCallBack(this, gb);
        }

        // A callback that closed the window has already removed the head of both queues by
        // closing; otherwise this removes it, including an OK callback that was never used.
        if (m_open)
        {
            ResetCbk();
        }
    }

    /// <summary>
    /// Restores the defaults that the static fields start with.
    /// </summary>
    void ResetData()
    {
        m_yesTextID = 1023;
        m_noTextID = 1024;
        m_titleStr = null;
        m_contentStr = null;
        m_contentID = -1;

        m_canClickCollider = false;
    }

    /// <summary>
    /// Each null assignment drops one head entry, not the whole queue.
    /// </summary>
    void ResetCbk()
    {
        m_okCallBack = null;
        m_noCallBack = null;
    }

    
}
