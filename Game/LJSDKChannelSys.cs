/*
 * Turns the channel label string read from the LJ Java class into an ENUM_SDK_PLATFORM value. Two
 * lookups then map that value to per-channel integer IDs. The label is read once, when the type is
 * first used, and each lookup re-runs the label switch and logs it.
 */
using UnityEngine;

public class LJSDKChannelSys
{
	/// <summary>
	/// Reading this calls into LJSDKSys, so first use of this type also creates LJSDKSys's Java
	/// class handle.
	/// </summary>
	public static string m_strLJChannelLabel = LJSDKSys.GetLJChannelLabel();

	public static ENUM_SDK_PLATFORM GetLJSDKChannelLabel()
	{
		// Unknown or null labels, and case mismatches, fall back to ESP_Debug. Some labels differ
		// from their enum names: "baofeng2" maps to ESP_baofeng, "kaopu" to ESP_kaopuzhushou and
		// "chongchong" to ESP_ccplay.
		ENUM_SDK_PLATFORM result = ENUM_SDK_PLATFORM.ESP_Debug;
		Debug.Log("m_strLJChannelLabel===" + m_strLJChannelLabel);
		switch (m_strLJChannelLabel)
		{
		case "baofeng2":
			result = ENUM_SDK_PLATFORM.ESP_baofeng;
			break;
		case "kuwo":
			result = ENUM_SDK_PLATFORM.ESP_kuwo;
			break;
		case "zhuoyi":
			result = ENUM_SDK_PLATFORM.ESP_zhuoyi;
			break;
		case "boyakenuo":
			result = ENUM_SDK_PLATFORM.ESP_boyakenuo;
			break;
		case "37":
			result = ENUM_SDK_PLATFORM.ESP_37;
			break;
		case "kaopu":
			result = ENUM_SDK_PLATFORM.ESP_kaopuzhushou;
			break;
		case "shoumeng":
			result = ENUM_SDK_PLATFORM.ESP_shoumeng;
			break;
		case "leshi":
			result = ENUM_SDK_PLATFORM.ESP_leshi;
			break;
		case "chongchong":
			result = ENUM_SDK_PLATFORM.ESP_ccplay;
			break;
		case "yygame":
			result = ENUM_SDK_PLATFORM.ESP_yygame;
			break;
		case "anqu":
			result = ENUM_SDK_PLATFORM.ESP_Anqu;
			break;
		case "youxiqun":
			result = ENUM_SDK_PLATFORM.ESP_Youxiqun;
			break;
		case "papagame":
			result = ENUM_SDK_PLATFORM.ESP_papaGame;
			break;
		}
		return result;
	}

	public static int GetLJChannel3737Uaid()
	{
		ENUM_SDK_PLATFORM lJSDKChannelLabel = GetLJSDKChannelLabel();
		// The default of 148 equals the baofeng value, so ESP_Debug and unknown labels get the
		// same result as baofeng. For example, the label "37" gives ESP_37, which gives 220.
		int result = 148;
		switch (lJSDKChannelLabel)
		{
		case ENUM_SDK_PLATFORM.ESP_37:
			result = 220;
			break;
		case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
			result = 221;
			break;
		case ENUM_SDK_PLATFORM.ESP_shoumeng:
			result = 54;
			break;
		case ENUM_SDK_PLATFORM.ESP_leshi:
			result = 160;
			break;
		case ENUM_SDK_PLATFORM.ESP_baofeng:
			result = 148;
			break;
		case ENUM_SDK_PLATFORM.ESP_kuwo:
			result = 171;
			break;
		case ENUM_SDK_PLATFORM.ESP_zhuoyi:
			result = 193;
			break;
		case ENUM_SDK_PLATFORM.ESP_boyakenuo:
			result = 163;
			break;
		case ENUM_SDK_PLATFORM.ESP_ccplay:
			result = 207;
			break;
		case ENUM_SDK_PLATFORM.ESP_yygame:
			result = 248;
			break;
		case ENUM_SDK_PLATFORM.ESP_Anqu:
			result = 270;
			break;
		case ENUM_SDK_PLATFORM.ESP_Youxiqun:
			result = 233;
			break;
		case ENUM_SDK_PLATFORM.ESP_papaGame:
			result = 281;
			break;
		}
		return result;
	}

	public static int GetLJChannel3737Uwid()
	{
		ENUM_SDK_PLATFORM lJSDKChannelLabel = GetLJSDKChannelLabel();
		// The default of 329 also equals the baofeng value. For example, the label "kuwo" gives
		// ESP_kuwo, which gives 372.
		int result = 329;
		switch (lJSDKChannelLabel)
		{
		case ENUM_SDK_PLATFORM.ESP_37:
			result = 520;
			break;
		case ENUM_SDK_PLATFORM.ESP_kaopuzhushou:
			result = 521;
			break;
		case ENUM_SDK_PLATFORM.ESP_shoumeng:
			result = 120;
			break;
		case ENUM_SDK_PLATFORM.ESP_leshi:
			result = 354;
			break;
		case ENUM_SDK_PLATFORM.ESP_baofeng:
			result = 329;
			break;
		case ENUM_SDK_PLATFORM.ESP_kuwo:
			result = 372;
			break;
		case ENUM_SDK_PLATFORM.ESP_zhuoyi:
			result = 406;
			break;
		case ENUM_SDK_PLATFORM.ESP_boyakenuo:
			result = 364;
			break;
		case ENUM_SDK_PLATFORM.ESP_ccplay:
			result = 441;
			break;
		case ENUM_SDK_PLATFORM.ESP_yygame:
			result = 582;
			break;
		case ENUM_SDK_PLATFORM.ESP_Anqu:
			result = 649;
			break;
		case ENUM_SDK_PLATFORM.ESP_Youxiqun:
			result = 548;
			break;
		case ENUM_SDK_PLATFORM.ESP_papaGame:
			result = 718;
			break;
		}
		return result;
	}
}
