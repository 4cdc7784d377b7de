using System.Collections.Generic;

/// <summary>
/// Shows queued pop-up windows one at a time: the next opens when the shown one closes, or on
/// Unlock.
/// </summary>
public class PopupWindowManager
{
    static PopupWindowManager ms_instance;

    Queue<PopupItem> m_queue = new Queue<PopupItem>();
    PopupItem m_showing;

    public static PopupWindowManager getinstance()
    {
        if (ms_instance == null)
        {
            ms_instance = new PopupWindowManager();
        }
        return ms_instance;
    }

    public void PushWindow(PopupItem item)
    {
        m_queue.Enqueue(item);
        ShowNext();
    }

    public void Unlock()
    {
        m_showing = null;
    }

    public int GetPopWindowNum()
    {
        return m_queue.Count + (m_showing != null ? 1 : 0);
    }

    /// <summary>
    /// Called by TortaDorWindowMgr whenever a window closes.
    /// </summary>
    public void OnWindowClosed(TortaDorWindowEnum windowEnum)
    {
        if (m_showing != null && m_showing.m_WindowEnum == windowEnum)
        {
            m_showing = null;
            ShowNext();
        }
    }

    void ShowNext()
    {
        if (m_showing != null || m_queue.Count == 0)
        {
            return;
        }
        m_showing = m_queue.Dequeue();
        WindowRoot.s_argc1 = m_showing.p1;
        TortaDorWindowMgr.Instance.SetWindowStatus(m_showing.m_WindowEnum, true, m_showing.p2);
    }
}
