/*
 * Collider side of a wind effect. Start finds the WindFxController on this object or an ancestor,
 * passes it the effect name and skill level, and disables the SphereCollider before running
 * base.Start. Trigger hits go first to the controller, with "MeshRenderer" children redirected to
 * their parent, and then to the base handler. When no controller was found, hits do nothing.
 */
using UnityEngine;

public class WindFxCollider : FXColliderBase
{
    private WindFxController m_trapController;

	// Use this for initialization
	void Start () 
    {
        Transform trans = this.transform;
        m_trapController = trans.GetComponent<WindFxController>();
        m_colider = trans.GetComponent<SphereCollider>();
        if (m_colider != null)
        {
            m_colider.enabled = false;
        }

        // Walks up the hierarchy until a WindFxController is found or the root is reached.
        while (m_trapController == null && trans.parent != null)
        {
            trans = trans.parent;
            m_trapController = trans.GetComponent<WindFxController>();
        }
        if (m_trapController != null)
        {
            m_trapController.m_targetFxName = m_fxName;
            m_trapController.m_targetSkillLevel = m_currentSkillAdv;
        }
        base.Start();
	}

    protected void Update()
    {
        base.Update();
    }

    protected void OnEnable()
    {
        base.OnEnable();        
    }

    /// <summary>
    /// 伤害回调方法。
    /// </summary>
    /// <param name="targetObject"></param>
    protected override void HandleSkillDamage(GameObject targetObject)
    {
        if (m_trapController != null)
        {
            if (targetObject.gameObject.name == "MeshRenderer")
            {
                if (targetObject.transform.parent != null)
                {
                    m_trapController.HandleSkillDamage(targetObject.transform.parent.gameObject);
                }
            }
            else
            {
                m_trapController.HandleSkillDamage(targetObject.gameObject);
            }
            // The base handler receives the original object and runs only when a controller
            // exists.
            base.HandleSkillDamage(targetObject);
        }
    }
}
