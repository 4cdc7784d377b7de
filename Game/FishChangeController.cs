/*
 * Equips a fishing-rod model as the character's right-hand weapon and switches between rods by
 * index, reusing the weapon-slot state (m_currentObject, m_animMgr) kept by the base
 * ObjectChangeController. ActivateWeapon builds the rod for m_fishGrodIndex, while
 * ChangeFishWeapon tears down the old rod and builds a new one only when the index changes.
 * Building a rod instantiates its model, tags it with the owning player id, drives its tagged
 * animator nodes from the shared "fish_grod" controller, and stores a sex-specific character
 * override controller on m_currentObject.
 */
using UnityEngine;

public class FishChangeController : ObjectChangeController
{
    /// <summary>
    /// Suffix appended to "fish_grod0" to pick the rod model, e.g. 3 loads "fish_grod03";
    /// DisableWeapon resets it to 0 and ChangeFishWeapon compares against it to skip rebuilding the
    /// same rod.
    /// </summary>
    public int m_fishGrodIndex;

    public long m_playerId;

    public EquipData m_weapon;

	public int RoleSex;		// 角色性别(1=male 2=female)
	
	public override void Init()
	{
        base.Init();
	}

    public override void ActivateController()
    {
        ChangeState(m_currentObject, true);
    }

    public override void CancelController()
    {
        ChangeState(m_currentObject, false);
    }

    public override void ActivateWeapon()
    {
        InitFishGrod(m_fishGrodIndex);
        ChangeState(m_currentObject, true);
        UpFishGrodOrWeaponState(m_currentObject);
    }

    public override void DisableWeapon()
    {
        m_fishGrodIndex = 0;
        DisableOldFish();
        ChangeState(m_currentObject, false);
    }

    /// <summary>
    /// p1 must be a boxed int or the cast throws. The old rod is hidden before InitFishGrod
    /// overwrites m_weaponRightPrefab; otherwise the old model would stay visible with no reference
    /// left to hide it.
    /// </summary>
    public void ChangeFishWeapon(object p1, object p2)
    {
        int index = (int)p1;

        if (m_fishGrodIndex != index)
        {
            DisableOldFish();
            ChangeState(m_currentObject, false);
            InitFishGrod(index);
            m_fishGrodIndex = index;
            ChangeState(m_currentObject, true);
            UpFishGrodOrWeaponState(m_currentObject);
        }
    }

    /// <summary>
    /// Loads and activates the rod model, moves it to the "Weapon" layer, and stores it as the
    /// right-hand prefab. It then gives the rod's tagged animators and the character their
    /// controllers.
    /// </summary>
    private void InitFishGrod(int index)
    {
        GameObject weaponObj = null;
        weaponObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Weanpon, "fish_grod0" + index, RessStorgeType.RST_Never);
        NGUITools.SetActive(weaponObj, true);

        SetLayer(weaponObj.transform, LayerMask.NameToLayer("Weapon"));

        WeaponController wpController = weaponObj.GetOrAddComponent<WeaponController>();
        wpController.m_PlayerId = this.m_playerId;

        Animator weaponAnimator = weaponObj.GetComponentInChildren<Animator>();

        // Overwrites the previous reference, so the old rod must already be hidden by the caller.
        m_currentObject.m_weaponRightPrefab = weaponObj;

        // Every child Animator tagged "WeaponAnimNode" on the rod gets one shared override of the
        // "fish_grod" controller; the holder object is only deactivated here, not destroyed.
        GameObject animatorcObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_WeaponAnimController, "fish_grod", RessStorgeType.RST_Never);
        if (animatorcObj != null)
        {
            Animator anim = animatorcObj.GetComponent<Animator>();
            AnimatorOverrideController overideController = new AnimatorOverrideController();
            overideController.runtimeAnimatorController = anim.runtimeAnimatorController;
            Animator[] nodeRes = weaponObj.GetComponentsInChildren<Animator>();
            for (int i = 0; i < nodeRes.Length; ++i)
            {
                if (nodeRes[i].gameObject.tag == "WeaponAnimNode")
                {
                    nodeRes[i].runtimeAnimatorController = overideController;
                }
            }
            animatorcObj.SetActive(false);
        }

		// Any RoleSex other than 2 falls back to the male controller.
		string animatorName = "male_fish_grod";
		if(RoleSex == 2)
			animatorName = "female_fish_grod";
		
		GameObject weaponAnimatorcObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_WeanponController, animatorName, RessStorgeType.RST_Never);
		
		Animator weaponAnim = weaponAnimatorcObj.GetComponent<Animator>();
		AnimatorOverrideController weaponOverideController = new AnimatorOverrideController();
		weaponOverideController.runtimeAnimatorController = weaponAnim.runtimeAnimatorController;
		
		// Only stored here; this method does not put it on the character's animator.
		m_currentObject.m_weaponOverController = weaponOverideController;		

		// The holder is destroyed once the override has taken a reference to its controller.
		GameObject.Destroy(weaponAnimatorcObj);
    }

    /// <summary>
    /// Hides the rod and detaches the character's animator controller so nothing animates the
    /// hidden model.
    /// </summary>
    private void DisableOldFish()
    {
        ChangeState(m_currentObject, false);
        m_animMgr.m_animator.runtimeAnimatorController = null;
        NGUITools.SetActive(m_currentObject.m_weaponRightPrefab, false);
    }
}
