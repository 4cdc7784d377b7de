/*
 * Reads the first signing certificate of the running Android package through Unity's Java bridge
 * and returns its SHA-1 hash as uppercase hex without separators. HandleErrorSign opens the error
 * window, choosing a localized unknown-APK message on one SDK platform.
 */
using UnityEngine;
using System.Security.Cryptography;

public class AndroidSignVerifySys  
{
    public static string GetApkMD5()
    {
        string ret = "";

        // Off Android, the result is an empty string.
        if (Application.platform != RuntimePlatform.Android)
        {
            return ret;
        }
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityObject = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManagerObject = activityObject.Call<AndroidJavaObject>("getPackageManager");

        string packageName = activityObject.Call<string>("getPackageName");
        int flag = packageManagerObject.GetStatic<int>("GET_SIGNATURES");
        // 获得PackageInfo类   
        AndroidJavaObject packageInfo = packageManagerObject.Call<AndroidJavaObject>("getPackageInfo", packageName, flag);

        // 获得签名数组   
        AndroidJavaObject[] signatures = packageInfo.Get<AndroidJavaObject[]>("signatures");
        // When the package reports no signatures, the empty string is returned.
        if (signatures != null && signatures.Length > 0)
        {
            byte[] jbyteArray = signatures[0].Call<byte[]>("toByteArray");

            ret = SHA1Cry(jbyteArray);
        }
        return ret;
    }

    private static string SHA1Cry(byte[] bytes)
    {
        SHA1 sha1 = new SHA1CryptoServiceProvider();
        byte[] sha1bytes = sha1.ComputeHash(bytes);

        // BitConverter yields pairs like "0A-1B"; removing the dashes gives "0A1B".
        return System.BitConverter.ToString(sha1bytes).Replace("-", "");
    }

    public static void HandleErrorSign()
    {
        ENUM_SDK_PLATFORM platForm = TortadorVersion.Instance.GetCurrentSdkPlatform();

        // Only this SDK platform gets this message, defaulting to English; other platforms open
        // the window with whatever content is already set.
        if (platForm == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP)
        {
            HandleErrorWindow.m_contentStr = "Failed to login. APK from unknown source detected!";
            LangEnum lang = MultilingualSys.Instance.GetLang();
            if (lang == LangEnum.ZN)
            {
                HandleErrorWindow.m_contentStr = "系统检测到您正使用来历不明的APK，登入失败！";
            }
            else if (lang == LangEnum.TH)
            {
                HandleErrorWindow.m_contentStr = "ล็อคอินผิดพลาด ตรวจสอบพบการใช้ APK ต้องสงสัย";
            }

        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, "");
    }
}
