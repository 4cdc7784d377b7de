/*
 * Links the game to a Huawei Android game SDK. Init, login, product list, pay, logout and exit
 * requests go out as static calls on one Java class. String-message handlers (LoginSuc,
 * OnEndOfProductList, OnEndOfHuaWeiPay, OnEndOfInitHuaWei) process what comes back. LoginSuc
 * requests the product list, and OnEndOfProductList fills a static dictionary keyed by product ID.
 * SendPay and GetHuaWeiProductDetail read that dictionary for the price, title, description and
 * currency code. One mutex serializes the outgoing Java calls, and a second guards the lazy
 * creation of the Java class handle.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class HuaweiOverSeaSDKSys : MonoBehaviour
{
	/// <summary>
	/// One product entry, parsed from a six-field comma-separated record; strCode is what SendPay
	/// passes to Pay as the currency.
	/// </summary>
	public struct ProductDetail
	{
		public string strID;

		public string strPrice;

		public double dPrice;

		public string strCode;

		public string strTitle;

		public string strDesc;
	}

	private static HuaweiOverSeaSDKSys _instance = null;

	/// <summary>
	/// Static, so it is shared by every instance. It stays empty until OnEndOfProductList runs, and
	/// until then SendPay does nothing.
	/// </summary>
	private static Dictionary<string, ProductDetail> m_ProductDic = new Dictionary<string, ProductDetail>();

	private static Mutex m_javaMx = new Mutex();

	private static Mutex _Mx = new Mutex();

	private static AndroidJavaClass _jc = null;

	private Thread m_inithread;

	/// <summary>
	/// Added to its own GameObject, so StartCoroutine in Init runs on an instance that Unity has
	/// attached.
	/// </summary>
	public static HuaweiOverSeaSDKSys Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("HuaweiOverSeaSDKSys");
				Object.DontDestroyOnLoad(go);
				_instance = go.AddComponent<HuaweiOverSeaSDKSys>();
			}
			return _instance;
		}
	}

	public void SendPay(string strProductId, string strOrderId, string note)
	{
		// Unknown IDs are dropped silently. Unlike GetHuaWeiProductDetail, this method adds no
		// "_hw" suffix, so the caller must pass the exact key.
		if (m_ProductDic.ContainsKey(strProductId))
		{
			ProductDetail productDetail = m_ProductDic[strProductId];
			huaweiPay(strProductId, strOrderId, productDetail.strTitle, productDetail.strDesc, productDetail.dPrice, productDetail.strCode, note, CSvrConfigSys.Instance.CallBackUrl);
		}
	}

	public ProductDetail GetHuaWeiProductDetail(string strProductId)
	{
		// Appends the suffix when it is absent, so "gem60" is looked up as "gem60_hw". An ID
		// containing "_hw" anywhere is left as it is.
		if (strProductId.Contains("_hw") == false)
		{
			strProductId += "_hw";
		}
		if (false == m_ProductDic.ContainsKey(strProductId))
		{
			// A missing product gives null strings and a dPrice of 0, not an exception.
			return default(ProductDetail);
		}
		return m_ProductDic[strProductId];
	}

	public void OnEndOfInitHuaWei(string message)
	{
		// The parsed value is discarded, but a non-integer message still throws FormatException.
		int.Parse(message);
	}

	public void OnEndOfHuaWeiPay(string message)
	{
		int num = int.Parse(message);
		// A code of 0 shows nothing. Both 1001 and every other nonzero code show tip 0.
		if (num != 0)
		{
			if (num == 1001)
			{
				WindowRoot.ShowTips(0);
			}
			else
			{
				WindowRoot.ShowTips(0);
			}
		}
	}

	public void OnEndOfProductList(string message)
	{
		// Clearing first makes each message replace the whole list rather than add to it.
		m_ProductDic.Clear();
		string[] array = message.Split(';');
		foreach (string text in array)
		{
			// Empty segments are skipped, such as the one after a trailing ';'.
			if (!(text == ""))
			{
				string[] array2 = text.Split(',');
				// Records with fewer than six fields are skipped, and any fields past the sixth
				// are ignored. For example, "a_hw,0.99,0.99,USD,Gems,Pack" gives the entry "a_hw"
				// with a dPrice of 0.99.
				if (array2.Length >= 6)
				{
					ProductDetail item = default(ProductDetail);
					item.strID = array2[0];
					item.strPrice = array2[1];
					// Parses with the current culture and throws on a malformed number, which
					// aborts the rest of the list.
					item.dPrice = double.Parse(array2[2]);
					item.strCode = array2[3];
					item.strTitle = array2[4];
					item.strDesc = array2[5];
					// Add throws if one message repeats an ID, leaving the entries parsed so far
					// in place.
					m_ProductDic.Add(item.strID, item);
				}
			}
		}
	}

	public void LoginSuc()
	{
		GetProductList();
	}

	public void LogOutSDK()
	{
		CSDKData.m_huaWeiOSData.LogOut();
		Logout();
	}

	public void Init()
	{
		StartCoroutine(InitSDK());
	}

	public static AndroidJavaClass jc
	{
		get
		{
			// Double-checked locking: the inner null test stops two threads from both creating the
			// class handle.
			if (_jc == null)
			{
				lock (_Mx)
				{
					if (_jc == null)
					{
						Debug.LogError("dfws init _jc");
						_jc = new AndroidJavaClass("com.tortador.dfws.db.hwgame.MainActivity");
					}
				}
			}
			return _jc;
		}
	}

	public IEnumerator InitSDK()
	{
		// The SDK init call is delayed by two seconds after Init starts the coroutine.
		yield return new WaitForSeconds(2f);
		Debug.LogError("dfws HuaWei InitSDK");
		lock (m_javaMx)
		{
			jc.CallStatic("InitSDK");
		}
	}

	public void Login()
	{
		Debug.LogError("dfws Login");
		lock (m_javaMx)
		{
			Debug.LogError("dfws Login");
			jc.CallStatic("Login");
		}
	}

	public void huaweiPay(string productId, string tradeNo, string title, string desc, double amount, string currency, string note, string notifyURL)
	{
		Debug.LogError("huawei huaweiPay productId:" + productId);
		lock (m_javaMx)
		{
			jc.CallStatic("Pay", productId, tradeNo, title, desc, amount, currency, note, notifyURL);
		}
	}

	public void GetProductList()
	{
		Debug.LogError("dfws GetProductList");
		lock (m_javaMx)
		{
			jc.CallStatic("GetProductList");
		}
	}

	public void Logout()
	{
		Debug.LogError("dfws Logout");
		lock (m_javaMx)
		{
			jc.CallStatic("Logout");
		}
	}

	public void OnExitGameAd()
	{
		Debug.LogError("dfws OnExitGameAd");
		lock (m_javaMx)
		{
			jc.CallStatic("ExitGame");
		}
	}
}
