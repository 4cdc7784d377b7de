/*
 * Scrolls two texture offsets, _MainTex and _Cutout, on one material slot of this renderer at
 * independent speeds. Awake picks the slot, and Update re-picks it if targetMaterialSlot changes.
 * Both offsets then grow by speed × deltaTime each frame.
 */
using UnityEngine;

public class UVController : MonoBehaviour {
	public float speedX = 0.5f;
	public float speedY = 0.5f;
	/* 额外的两层UV贴贴图扰动水面 */
	public float speedX2 = 0.5f;
	public float speedY2 = 0.5f;
	
	public int targetMaterialSlot;
	
	Vector2 _MainTexVector = new Vector2(0f,0f);
	Vector2 _CutoutVector = new Vector2(0f,0f);
	int _priTargetMaterialSlot = 0;
	Material _materia;
	
	void Awake () {
		// Accessing materials gives this renderer its own material copies, so other objects are
		// unaffected.
		_materia = renderer.materials[targetMaterialSlot];
	}
	
	void  OnEnable (){
		// Subtracts one whole unit only once per enable; for example, 2.3 becomes 1.3.
		if(_MainTexVector.x>1)
		_MainTexVector.x = _MainTexVector.x -1;
		if(_MainTexVector.y>1)
		_MainTexVector.y = _MainTexVector.y -1;

		if(_CutoutVector.x>1)
		_CutoutVector.x = _CutoutVector.x -1;
		if(_CutoutVector.y>1)
		_CutoutVector.y = _CutoutVector.y -1;
	}
	
	void Update () {
		// The stored slot starts at 0, so a nonzero slot is fetched again on the first frame.
		if(_priTargetMaterialSlot != targetMaterialSlot) 
		{
			_materia = renderer.materials[targetMaterialSlot];
			_priTargetMaterialSlot = targetMaterialSlot;
		}
		
		_MainTexVector.y += Time.deltaTime * speedY;
		_MainTexVector.x += Time.deltaTime * speedX;
		
		_CutoutVector.y += Time.deltaTime * speedY2;
		_CutoutVector.x += Time.deltaTime * speedX2;
		
		_materia.SetTextureOffset("_MainTex",_MainTexVector);
		_materia.SetTextureOffset("_Cutout",_CutoutVector);
	}
}
