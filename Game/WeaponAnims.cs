/*
 * Loads one weapon animation row by ID, taking the ResourceSys object by name if the system lookup
 * gives null; a missing row leaves the fields at their defaults.
 */
using UnityEngine;

public class WeaponAnims
{
    public int m_id;
    public string m_animName;
    public float m_starTime;
    public WeaponAnims(int id)
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        if (resourceSys == null)
        {
            resourceSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
        }
        zenrelin.ResWeaponAnim resWeaponAnim = (zenrelin.ResWeaponAnim)resourceSys.GetEntry<zenrelin.ResWeaponAnimList>(id);
        if (resWeaponAnim == null)
        {
            return;
        }
        m_id = resWeaponAnim.ID;
        m_animName = resWeaponAnim.AnimName;
        // The start time is scaled by Constants.TIME_RATIO.
        m_starTime = resWeaponAnim.StartTime * Constants.TIME_RATIO;
    }
}
