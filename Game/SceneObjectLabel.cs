/*
 * Holds a scene object together with its name label transform and an optional second label
 * transform, which defaults to null.
 */
using UnityEngine;

public class SceneObjectLabel
{
	public SceneObject m_so;
	public Transform m_nameTrans;
	public Transform m_moreLabelTrans;
	
	public SceneObjectLabel(SceneObject so, Transform name, Transform something_else = null)
	{
		m_so = so;
		m_nameTrans = name;
		m_moreLabelTrans = something_else;
	}
}
