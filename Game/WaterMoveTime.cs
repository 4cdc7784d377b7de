/*
 * Feeds the material a _MoveTime value that ramps from 0 up to 1, then wraps back to 0.
 */
using UnityEngine;

public class WaterMoveTime : MonoBehaviour 
{
	Material material;
	public float waterMoveSpeed = 0.03F;
	// Use this for initialization
	void Start () 
	{
		MeshRenderer ren = GetComponent<MeshRenderer>();
		material = ren.material;
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		if (null != material)
		{
			// 适合循环
			float t = Time.time * waterMoveSpeed;
			float shaderTime = Mathf.Floor(t);
			// Keeps only the fraction; for example, t = 1.7 gives 0.7, and at speed 0.03 one cycle
			// lasts about 33 seconds.
			shaderTime = t - shaderTime;
			material.SetFloat("_MoveTime", shaderTime);
		}
	}
}
