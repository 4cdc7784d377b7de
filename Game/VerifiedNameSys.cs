using UnityEngine;

/// <summary>
/// Real-name check of the anti-addiction rules. The publisher SDK does the check and answers
/// GameRoot.OnVerifiedInfo; without it no check is asked and no answer comes.
/// </summary>
public class VerifiedNameSys
{
    private static VerifiedNameSys m_instance = null;
    public static VerifiedNameSys Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new VerifiedNameSys();
            }
            return m_instance;
        }
    }

    public void DoVerfiedInfo()
    {
    }

    public void HandleVerifiedResult(string res)
    {
        Debug.Log("VerifiedResult: " + res);
    }
}
