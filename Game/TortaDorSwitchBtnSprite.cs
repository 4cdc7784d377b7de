/*
 * Swaps the child UISprite between two named sprites on each click, starting from the
 * m_firstSprite state so the first click shows m_nextSprite.
 */
using UnityEngine;


public class TortaDorSwitchBtnSprite : MonoBehaviour {
    public string m_firstSprite;
    public string m_nextSprite;

    private bool m_showFlag = true;

    /// start
    void Start()
    {

    }

    void OnClick()
    {
        m_showFlag = !m_showFlag;
        if (m_showFlag == true)
        {
            GetComponentInChildren<UISprite>().spriteName = m_firstSprite;
        }
        else
        {
            GetComponentInChildren<UISprite>().spriteName = m_nextSprite;
        }
    }

    /// update
    void Update()
    {

    }
}
