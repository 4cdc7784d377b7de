/*
 * The public methods have empty bodies and make no calls. The only logic is a private lookup from
 * numeric ID strings to store product identifiers, with an "_ext" variant chosen for first
 * purchases of some IDs.
 */
using UnityEngine;

public class MiLiSDKSys
{
	public static void InitSDK()
	{
	}

	public static void Login()
	{
	}

	public static void Logout()
	{
	}

	public static void Pay(string strPayOrder, string ProductName, string strAmount, string strOrderid, string callBackInfo, bool isFirstPay)
	{
	}

	/// <summary>
	/// Matching is exact string equality, so " 2" or "02" match nothing. Any unmatched ID, such as
	/// "8", returns an empty string.
	/// </summary>
	private static string GetProductIDByID(string strID, bool isFristBuy)
	{
		string result = "";
		if (strID == "0")
		{
			// IDs "0" through "7" run in reverse against the Pid numbers: "0" gives Pid7, "1"
			// gives Pid0, and "2" through "7" give Pid6 down to Pid1.
			result = "com.sgylzj.ml.Pid7";
		}
		else if (strID == "1")
		{
			result = "com.sgylzj.ml.Pid0";
		}
		else if (strID == "2")
		{
			result = "com.sgylzj.ml.Pid6";
			// The first-buy flag only changes the result for IDs "2" to "7" and "16". For example,
			// ("3", true) gives "com.sgylzj.ml.Pid5_ext". IDs "0", "1", "15" and "20" to "37"
			// ignore it.
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.Pid6_ext";
			}
		}
		else if (strID == "3")
		{
			result = "com.sgylzj.ml.Pid5";
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.Pid5_ext";
			}
		}
		else if (strID == "4")
		{
			result = "com.sgylzj.ml.Pid4";
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.Pid4_ext";
			}
		}
		else if (strID == "5")
		{
			result = "com.sgylzj.ml.Pid3";
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.Pid3_ext";
			}
		}
		else if (strID == "6")
		{
			result = "com.sgylzj.ml.Pid2";
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.Pid2_ext";
			}
		}
		else if (strID == "7")
		{
			result = "com.sgylzj.ml.Pid1";
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.Pid1_ext";
			}
		}
		else if (strID == "16")
		{
			result = "com.sgylzj.ml.1yuan";
			if (isFristBuy)
			{
				result = "com.sgylzj.ml.1yuan_ext";
			}
		}
		else if (strID == "15")
		{
			result = "com.sgylzj.ml.jijin98";
		}
		else if (strID == "20")
		{
			// IDs "20" to "37" map to Product1 through Product18, the number being the ID minus
			// 19. For example, "25" gives Product6.
			result = "com.sgylzj.ml.Product1";
		}
		else if (strID == "21")
		{
			result = "com.sgylzj.ml.Product2";
		}
		else if (strID == "22")
		{
			result = "com.sgylzj.ml.Product3";
		}
		else if (strID == "23")
		{
			result = "com.sgylzj.ml.Product4";
		}
		else if (strID == "24")
		{
			result = "com.sgylzj.ml.Product5";
		}
		else if (strID == "25")
		{
			result = "com.sgylzj.ml.Product6";
		}
		else if (strID == "26")
		{
			result = "com.sgylzj.ml.Product7";
		}
		else if (strID == "27")
		{
			result = "com.sgylzj.ml.Product8";
		}
		else if (strID == "28")
		{
			result = "com.sgylzj.ml.Product9";
		}
		else if (strID == "29")
		{
			result = "com.sgylzj.ml.Product10";
		}
		else if (strID == "30")
		{
			result = "com.sgylzj.ml.Product11";
		}
		else if (strID == "31")
		{
			result = "com.sgylzj.ml.Product12";
		}
		else if (strID == "32")
		{
			result = "com.sgylzj.ml.Product13";
		}
		else if (strID == "33")
		{
			result = "com.sgylzj.ml.Product14";
		}
		else if (strID == "34")
		{
			result = "com.sgylzj.ml.Product15";
		}
		else if (strID == "35")
		{
			result = "com.sgylzj.ml.Product16";
		}
		else if (strID == "36")
		{
			result = "com.sgylzj.ml.Product17";
		}
		else if (strID == "37")
		{
			result = "com.sgylzj.ml.Product18";
		}
		return result;
	}
}
