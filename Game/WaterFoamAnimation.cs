/*
 * Animates foam by wobbling mesh vertices and pulsing the texture scale, offset and tint alpha.
 * Start records the base texture scale and tint, and the first Update records the original
 * vertices. Each frame rebuilds all vertices from that baseline, so the displacement never
 * accumulates.
 */
using UnityEngine;

public class WaterFoamAnimation : MonoBehaviour {

	public float scale = 1;
	public float speed = 1;
	public float noiseStrength = 1;
	Vector3[] baseHeight;
	Vector2 size;
	Vector4 col;
	// Use this for initialization
	void Start () {
		size = renderer.material.GetTextureScale("_MainTex");
		col = renderer.material.GetColor("_TintColor");
	}
	
	// Update is called once per frame
	void Update ()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		// The captured original vertices are the fixed baseline for every later frame.
		if (baseHeight == null)
			baseHeight = mesh.vertices;
	   
		Vector3[] vertices = new Vector3[baseHeight.Length];
		for (int i=0;i<vertices.Length;i++	) {
			Vector3 vertex = baseHeight[i];
			// Only x moves: a sine wave phased by the vertex position, plus Perlin noise that
			// drifts slowly over time.
			vertex.x += Mathf.Sin(Time.time * speed+ baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
			vertex.x += Mathf.PerlinNoise(baseHeight[i].x, baseHeight[i].y +Mathf.Sin(Time.time*0.1f ) ) * noiseStrength ;
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
		
		// Offset swings between 0 and 1 with a period of 4π seconds, so alpha stays between 0.5
		// and 1 and the _AlphaTex shift between 0 and 0.02.
		var offset = 0.5f+Mathf.Sin(Time.time/2)/2;
		var s = new Vector2(size.x,size.y+offset);
		col.w = 0.5f+offset/2;
		renderer.material.SetTextureScale("_MainTex",s);
		renderer.material.SetTextureOffset("_MainTex",new Vector2(0,offset));
		renderer.material.SetColor("_TintColor",col);
		renderer.material.SetTextureOffset("_AlphaTex",new Vector2(0,offset/50));
	}
}
