using UnityEngine;

/// <summary>
/// Tab buttons under one root: one is chosen at a time, shown by its "select" child.
/// </summary>
public class TortaDorButtonGroup
{
    Transform m_rootTrans;
    Transform m_lastClick;
    bool m_hideOthers;
    bool m_canClickSame;

    public TortaDorButtonGroup(Transform root, bool hideOthers = false, bool canClickSame = true)
    {
        m_rootTrans = root;
        m_hideOthers = hideOthers;
        m_canClickSame = canClickSame;
    }

    /// <summary>
    /// Chooses btn. False when btn is already chosen, unless force or the group lets the chosen one be clicked again.
    /// </summary>
    public bool ClickButton(Transform btn, bool force = false)
    {
        if (btn == null || (btn == m_lastClick && !force && !m_canClickSame))
        {
            return false;
        }
        for (int i = 0; m_rootTrans != null && i < m_rootTrans.childCount; i++)
        {
            SetChosen(m_rootTrans.GetChild(i), false);
        }
        if (m_lastClick != null)
        {
            SetChosen(m_lastClick, false);
        }
        SetChosen(btn, true);
        m_lastClick = btn;
        return true;
    }

    void SetChosen(Transform btn, bool chosen)
    {
        Transform sel = btn.Find("select");
        if (sel != null)
        {
            sel.gameObject.SetActive(chosen);
        }
        if (m_hideOthers)
        {
            Transform unsel = btn.Find("unselect");
            if (unsel != null)
            {
                unsel.gameObject.SetActive(!chosen);
            }
        }
    }

    public Transform GetLastClick()
    {
        return m_lastClick;
    }
}
