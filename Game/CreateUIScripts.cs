/*
 * Registers this component's anchor calculation with NGUITools and offsets UI edges for a notched
 * screen. OnDrawGizmos caches the UIRoot and, once per process, binds GetAnchorPostion through
 * reflection into a static NGUITools callback. Screen height comes from the UIRoot's active
 * height, and screen width is derived from the aspect ratio. GetIphoneXOffset turns these into a
 * side inset that both SetUIBang and the anchor positions use.
 */
using System;
using System.Reflection;
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class CreateUIScripts : MonoBehaviour {
	public bool IPHONE_X = false;
	static bool m_static_IPX = false;
	static bool m_init = false;

	UIRoot m_uiRoot;

	void OnDrawGizmos() {
		m_uiRoot = transform.GetComponent<UIRoot>();
		// The flag is static, so only the first instance to draw gizmos binds the callback; later
		// instances only refresh m_uiRoot.
		if (!m_init) {
			Type t = typeof(NGUITools);
			if (t != null) {
				FieldInfo field = t.GetField("mSetAnchorPostionCallBack");
				if (field != null) {
					// Binds to this instance by name, using the GetAnchorPostion overload whose
					// parameters match the field's delegate type.
					field.SetValue(null, Delegate.CreateDelegate(field.FieldType, this, "GetAnchorPostion"));
				}
			}
			m_init = true;
		}
	}

	public static bool IsIPhoneX() {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			return SystemInfo.deviceModel == "iPhone10,3" || SystemInfo.deviceModel == "iPhone10,6";
		} else {
			// Off device, the result is the static flag, which this class never sets.
			return m_static_IPX;
		}
	}

	//根据刘海宽计算正常尺寸
	public int GetIphoneXOffset() {
		int bangWidth = 1138;	//刘海的1242 - 最大的尺寸(图片尺寸)
		int designWidth = 640;	//设计的宽
		int screenHeight = GetScreenHeight();
		int screenWidth = GetScreenWidth();
		// Rescales the width to a 640-unit height; for a 2436x1125 screen with activeHeight 640,
		// width 1386 gives dwidth 248 and an inset of 124.
		int width = Mathf.RoundToInt(screenWidth * designWidth * 1f / screenHeight);
		int dwidth = width - bangWidth; //刘海所占的宽
		if ( dwidth <= 0) {
			return 0;
		}
		return dwidth / 2;
	}

	private int GetScreenHeight() {
		return m_uiRoot.activeHeight;
	}

	private int GetScreenWidth() {
		// For example, 2436/1125 × 640 ≈ 1386 units.
		return Mathf.RoundToInt(Screen.width * 1f / Screen.height * GetScreenHeight());
	}
	
	public void SetUIBang() {
		int xOffset = GetIphoneXOffset();
		
		int width = GetScreenWidth();
		// Expects an IPXBang child holding left and right UISprite children.
		Transform trans = m_uiRoot.transform.FindChild("IPXBang");
		if (xOffset > 0) {
			trans.gameObject.SetActive(true);
			Transform transLeft = trans.transform.FindChild("left");
			Transform transRight = trans.transform.FindChild("right");
			UISprite left = transLeft.GetComponent<UISprite>();
			// Each bar is inset-wide and 1000 tall, centred on its screen edge.
			left.SetDimensions(xOffset, 1000);
			transLeft.localPosition = new Vector3(-width / 2, 0f);
			UISprite right = transRight.GetComponent<UISprite>();
			right.SetDimensions(xOffset, 1000);
			transRight.localPosition = new Vector3(width / 2, 0f);
		} else {
			trans.gameObject.SetActive(false);
		}
	}
	
	public static Vector3 GetAnchorPostion(UIAnchor.Side side, Transform trans, int screenWidth, int screenHeight, int iphoneXOffset, float uirootScale) {
		if (trans == null) {
			return Vector3.zero;
		}
		int x = 0;
		int y = 0;

		if (side == UIAnchor.Side.Left || side == UIAnchor.Side.BottomLeft || side == UIAnchor.Side.TopLeft) {
			// Left sides move inward by the inset; for example, width 1386 and inset 124 give x =
			// -569.
			x = - screenWidth / 2 + iphoneXOffset;
		} else if (side == UIAnchor.Side.Right || side == UIAnchor.Side.TopRight || side == UIAnchor.Side.BottomRight) {
			x = screenWidth / 2 - iphoneXOffset;
		}

		if (side == UIAnchor.Side.Top || side == UIAnchor.Side.TopLeft || side == UIAnchor.Side.TopRight) {
			y = screenHeight / 2;
		} else if (side == UIAnchor.Side.Bottom || side == UIAnchor.Side.BottomLeft || side == UIAnchor.Side.BottomRight) {
			y = - screenHeight / 2;
		}
		UIAnchor anchor = trans.GetComponent<UIAnchor>();
		if (anchor != null) {
			// The anchor's relative offset scales with screen size, and its pixel offset is added
			// as is.
			x += Mathf.RoundToInt(anchor.relativeOffset.x * screenWidth + anchor.pixelOffset.x);
			y += Mathf.RoundToInt(anchor.relativeOffset.y * screenHeight + anchor.pixelOffset.y);
		}

		// The final scale converts UI units into the root's world scale.
		return new Vector3(x, y, 0f) * uirootScale;
	}

	Vector3 GetAnchorPostion(UIAnchor.Side side, Transform trans) {
		return GetAnchorPostion(side, trans, GetScreenWidth(), GetScreenHeight(), GetIphoneXOffset(), m_uiRoot.transform.lossyScale.x);
	}
}
