using UnityEngine;

/// <summary>
/// The thunder storm under the main camera; Init shows it.
/// </summary>
public class lightningStorm : MonoBehaviour
{
    private Transform m_stormTrans;

    public void Init(Transform stormTrans)
    {
        m_stormTrans = stormTrans;
        m_stormTrans.gameObject.SetActive(true);
    }
}
