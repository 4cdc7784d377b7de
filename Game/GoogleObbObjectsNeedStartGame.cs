/*
 * Unity component holding one Inspector-editable list of object references.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoogleObbObjectsNeedStartGame : MonoBehaviour {
	/// <summary>
	/// Object resolves to UnityEngine.Object here, since System is not imported.
	/// </summary>
	public List<Object> m_startGameNeedObjects = new List<Object>();
}
