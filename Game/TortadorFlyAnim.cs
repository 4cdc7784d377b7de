using UnityEngine;

public class TortadorFlyAnim
{
    const int ITEM_ID = 70040;

    public float m_startTime;
    public Transform m_startPos;
    public Transform m_endPos;
    public Transform m_flyEffect;
    public callFunc m_update;
    public callFunc m_endFunc;
    public Vector3 m_deviateSpeed = Vector3.zero;
    public bool m_availableFlag = false;

    public TortadorFlyAnim(float startTime, Transform startPos, Transform endPos, Transform flyEffect, callFunc update, callFunc endFunc)
    {
        m_startTime = startTime;
        m_startPos = startPos;
        m_endPos = endPos;
        m_flyEffect = flyEffect;
        m_update = update;
        m_endFunc = endFunc;

        // Two random rates in [-1, 1] build a sideways drift; when both share a sign, the second
        // is negated, so x and y end up opposite (or one is zero). For example, 0.4 and 0.7 give
        // (0.4, -0.7, 0).
        float rate = UnityEngine.Random.Range(-1f,1f);
        float rate2 = UnityEngine.Random.Range(-1f,1f);
        if((rate < 0 && rate2 < 0) || (rate > 0 && rate2 > 0))
        {
            rate2 = -rate2;
        }
        m_deviateSpeed = new Vector3(rate, rate2, 0);


        // The animation counts as usable only when the start, end and effect transforms are all
        // given.
        if (startPos != null &&
            endPos != null &&
            flyEffect != null)
        {
            m_availableFlag = true;
        }
    }

    /// <summary>
    /// The callback gets the animation instance itself.
    /// </summary>
    public delegate void callFunc(TortadorFlyAnim ob);
}
