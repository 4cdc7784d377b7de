/*
 * Handles weapons while the character rides a mount: it loads a sex-specific character controller,
 * then places the right weapon node using per-mount offsets from MountSys. Mount id and
 * advancement level come from MountSys when m_isSelf is true and from the stored fields otherwise.
 * ActivateWeapon shows the slot and calls AdjustWeaponPos. Bows are moved under the right-hand
 * node while a weapon is active, and CancelController and DisableWeapon move them back under the
 * left-hand node.
 */
using UnityEngine;

/// <summary>
/// 机甲武器切换
/// </summary>
public class MountChangeController : ObjectChangeController
{
    public int RoleSex;		// 角色性别(1=male 2=female)

    public ChangeControllerMgr m_ccMgr;

    public Transform RightWeaponTrans;

    /// <summary>
    /// Selects where m_horseID and m_horseAdv read from; for the local player the setters still
    /// store values, but reads ignore them.
    /// </summary>
    public bool m_isSelf = true;
    private int _m_horseID;
    /// <summary>
    /// For other players this must be set before AdjustWeaponPos, since it keys the offset table
    /// lookup.
    /// </summary>
    public int m_horseID
    {
        get
        {
            if (m_isSelf)
                return MountSys.Instance.EquipMountID;
            return _m_horseID;
        }
        set { _m_horseID = value; }
    }

    private int _m_horseAdv;
    public int m_horseAdv 
    {
        get
        {
            if (m_isSelf)
                return MountSys.Instance.EquipMountAdv;
            return _m_horseAdv;
        }
        set { _m_horseAdv = value; }
    }

	public override void Init()
	{
		base.Init();
	}

    //激活控制器
    public override void ActivateController()
    {
        InitPlayerAnimalController();
        UpFishGrodOrWeaponState(m_currentObject);
    }

    //取消激活控制器
    public override void CancelController()
    {
        // Undoes AdjustWeaponPos: the bow returns to the left node and the right node's local
        // offset and rotation are reset to zero.
        ChangeState(m_currentObject, false);

        HandleBowPos(false);
        m_weaponNodeRightTrans.localPosition = Vector3.zero;
        m_weaponNodeRightTrans.localEulerAngles = Vector3.zero;
    }

    //激活武器
    public override void ActivateWeapon()
    {
        ChangeState(m_currentObject, true);

        AdjustWeaponPos();
    }

    //禁用武器
    public override void DisableWeapon()
    {
        ChangeState(m_currentObject, false);
        HandleBowPos(false);
    }

    /// <summary>
    /// Builds the character override controller for riding, named by MountSys from RoleSex, stores
    /// it on m_currentObject, and destroys the temporary holder object.
    /// </summary>
    private void InitPlayerAnimalController()
    {
        string animatorName = MountSys.GetAnimatorControllerNameBySex(RoleSex);
        GameObject weaponAnimatorcObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_WeanponController, animatorName, RessStorgeType.RST_Never);

        Animator weaponAnim = weaponAnimatorcObj.GetComponent<Animator>();
        AnimatorOverrideController weaponOverideController = new AnimatorOverrideController();
        weaponOverideController.runtimeAnimatorController = weaponAnim.runtimeAnimatorController;

        m_currentObject.m_weaponOverController = weaponOverideController;

        GameObject.Destroy(weaponAnimatorcObj);
    }

    /// <summary>
    /// Does nothing without m_ccMgr. For the bow set, the left prefab is first reparented under the
    /// right node, so the table offsets applied next also move the bow. When MountSys has no entry
    /// for the set, mount id and level, the node keeps its current pose.
    /// </summary>
    public override void AdjustWeaponPos()
    {
        if (m_ccMgr != null)
        {
            int set = m_ccMgr.GetCurrentUseWeaponSet();
            if (set == (int)WeaponClass.Bow)
                HandleBowPos(true);

            zenrelin.ResHorseWeapon weaponData =  MountSys.GetResHorseWeapon(set, m_horseID, m_horseAdv);
            if (weaponData != null)
            {
                m_weaponNodeRightTrans.localPosition = new Vector3(weaponData.Px, weaponData.Py, weaponData.Pz);
                m_weaponNodeRightTrans.localEulerAngles = new Vector3(weaponData.Rx, weaponData.Ry, weaponData.Rz);
            }
        }
    }

    /// <summary>
    /// Reparents the left prefab under the right node (enable) or back under the left node, zeroing
    /// its local pose in both cases; a null left prefab leaves everything unchanged.
    /// </summary>
    private void HandleBowPos(bool enable)
    {
        if (m_currentObject.m_weaponLeftPrefab != null)
        {
            if (enable)
            {
                m_currentObject.m_weaponLeftPrefab.transform.parent = m_weaponNodeRightTrans;
                m_currentObject.m_weaponLeftPrefab.transform.localEulerAngles = Vector3.zero;
                m_currentObject.m_weaponLeftPrefab.transform.localPosition = Vector3.zero;
            }
            else
            {
                m_currentObject.m_weaponLeftPrefab.transform.parent = m_weaponNodeLeftTrans;
                m_currentObject.m_weaponLeftPrefab.transform.localEulerAngles = Vector3.zero;
                m_currentObject.m_weaponLeftPrefab.transform.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// After the base update, the whole left node is hidden whenever it holds any child, so a
    /// left-hand model is never shown while mounted.
    /// </summary>
    protected void UpFishGrodOrWeaponState(WeaponObject weapon)
    {
        base.UpFishGrodOrWeaponState(weapon);
        if (!NullUtil.IsNull(m_weaponNodeLeftTrans) && m_weaponNodeLeftTrans.childCount > 0)
        {
            NGUITools.SetActive(m_weaponNodeLeftTrans.gameObject, false);
        }

    }
}
