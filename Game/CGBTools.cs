/*
 * Chooses the transform and local offset for an effect by posType. Type 1 lifts it 0.2 above the
 * CharacterController height or BoxCollider size, type 2 uses Bip001, then Bip01, then trans. Type
 * 3 lifts it 0.1, and type 4 takes the named bone with no fallback. Any other value keeps trans
 * with a zero offset.
 */
using System.Security.Cryptography;
using UnityEngine;

public class CGBTools
{
	public static void CaculateFxTaget(int posType, Transform trans, string fxBoneName, out Transform fxTrans, out Vector3 fxPos)
	{
		fxTrans = trans;
		fxPos = Vector3.zero;
		switch (posType)
		{
		case 1:
			fxTrans = trans;
			if (trans.GetComponent<CharacterController>() != null)
			{
				fxPos.y = trans.GetComponent<CharacterController>().height + 0.2f;
			}
			else if (trans.GetComponent<BoxCollider>() != null)
			{
				fxPos.y = trans.GetComponent<BoxCollider>().size.y + 0.2f;
			}
			break;
		case 2:
			fxTrans = TortaDorUITools.GetTrans(trans, "Bip001");
			if (fxTrans == null)
			{
				fxTrans = TortaDorUITools.GetTrans(trans, "Bip01");
			}
			if (fxTrans == null)
			{
				fxTrans = trans;
			}
			break;
		case 3:
			fxTrans = trans;
			fxPos.y = 0.1f;
			break;
		case 4:
			fxTrans = TortaDorUITools.GetTrans(trans, fxBoneName);
			break;
		case 5:
		case 6:
			fxTrans = trans;
			break;
		}
	}
}
