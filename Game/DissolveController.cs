using UnityEngine;

public class DissolveController : MonoBehaviour {

	public float   m_fDestruktionSpeed = 0.1f;
	public Material m_Mat;
	public float m_fTime;
	// Use this for initialization
	void Start () {
		m_Mat = renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
		m_fTime += Time.deltaTime * m_fDestruktionSpeed;
		// With the default speed of 0.1 the dissolve restarts about every 15 seconds.
		if(m_fTime >= 1.5)
		{
			m_fTime = 0;
		}
		m_Mat.SetFloat("_Amount", m_fTime);
	}
}
