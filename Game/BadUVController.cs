/*
 * Scrolls the _MainTex and _Cutout texture offsets of one material on this object's renderer every
 * frame, each axis at its own speed. Update fetches the material again whenever targetMaterialSlot
 * changes.
 */
using UnityEngine;

public class BadUVController : MonoBehaviour {
	public int targetMaterialSlot; //要给那个质量对象设置shader属性
	public float speedY; //让UV滚动起来
	public float speedY2;
	
	private int _priTargetMaterialSlot; //记录上一次设置的材质
	private Material  _materia;
	
	void Awake (){
		_materia =  renderer.materials[targetMaterialSlot]; //记录插槽上的material档案
	}
	
	public float speedX= 0.5f;
	public float speedX2 = 0.5f;
	private Vector2 _MainTexVector = new Vector2(0,0);
	private Vector2 _CutoutVector = new Vector2(0,0);
	
	void  Update (){
		if (_priTargetMaterialSlot != targetMaterialSlot) {
			_materia = renderer.materials[targetMaterialSlot];
			_priTargetMaterialSlot = targetMaterialSlot;
		}
		
		_MainTexVector.y += Time.deltaTime * speedY;
		_MainTexVector.x += Time.deltaTime * speedX;
		
		_CutoutVector.y += Time.deltaTime * speedY2;
		_CutoutVector.x += Time.deltaTime * speedX2;

		// Subtracting 1 instead of resetting to 0 keeps the leftover fraction, so 1.02 becomes
		// 0.02 with no visible jump. Only values above 1 are wrapped.
		if(_MainTexVector.x > 1)
		{
			_MainTexVector.x = _MainTexVector.x - 1;
		}
		if(_MainTexVector.y > 1)
		{
			_MainTexVector.y = _MainTexVector.y - 1;
		}
		if(_CutoutVector.x > 1)
		{
			_CutoutVector.x = _CutoutVector.x - 1;
		}
		if(_CutoutVector.y > 1)
		{
			_CutoutVector.y = _CutoutVector.y - 1;
		}
		_materia.SetTextureOffset("_MainTex", _MainTexVector); 
		_materia.SetTextureOffset("_Cutout", _CutoutVector); 
	}
}
