/*
 * Computes a SHA-1 fingerprint of the running Android app's first signing certificate and caches
 * it, but only when the local language is vi. Init sets that flag and the static Instance.
 * GetLocalValue reads the certificate through Unity's Java bridge and stores the hash, which the
 * MD5 property then returns.
 */
using System;
using UnityEngine;
using tortador;
using zenrelin;
using ProtoBuf;
using System.Security.Cryptography;

public class MiralioSys : ISystem
{
    private string m_hashCode = "null";
    
    //MIRALIO Pack Cheat Detect
    private bool m_bMiralioPack = false;

    public static MiralioSys Instance = null;

    public override void Init()
    {
        base.Init();
        // The signature check runs only when the local language is vi; in every other case
        // GetLocalValue never calls into Android.
        m_bMiralioPack = LocalSys.Instance.Language == EnumLocalLanguage.vi;

        Instance = this;
    }

    public string GetLocalValue()
    {
        // When the check is off, the cached value is returned unchanged: the initial "null" text,
        // or whatever an earlier call stored.
        if (m_bMiralioPack)
        {
            try
            {
                AndroidJavaClass actUtilC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currActObj = actUtilC.GetStatic<AndroidJavaObject>("currentActivity");
                AndroidJavaObject pckManagerObj = currActObj.Call<AndroidJavaObject>("getPackageManager");
                String actPckName = currActObj.Call<String>("getPackageName");

                int flag = pckManagerObj.GetStatic<int>("GET_SIGNATURES");
                AndroidJavaObject pckInfoObj = pckManagerObj.Call<AndroidJavaObject>("getPackageInfo", actPckName, flag);

                AndroidJavaObject[] signatures = pckInfoObj.Get<AndroidJavaObject[]>("signatures");
                if (signatures != null && signatures.Length > 0)
                {
                    // Only the first signature is hashed. With no signatures the previously cached
                    // value is kept.
                    byte[] signatureBytes = signatures[0].Call<byte[]>("toByteArray");

                    m_hashCode = SHA1Cry(signatureBytes);
                }
            }
            catch (Exception)
            {
                // Any failure in the Java calls replaces the cached value with this error text, so
                // callers receive it instead of a hash.
                m_hashCode = "Get hash code error!";
            }
        }

        return m_hashCode;
    }

    private string SHA1Cry(byte[] bytes)
    {
        SHA1 sha1 = new SHA1CryptoServiceProvider();
        byte[] hash = sha1.ComputeHash(bytes);
        // BitConverter gives dash-separated uppercase hex pairs, and removing the dashes leaves 40
        // hex characters for the 20-byte digest.
        return BitConverter.ToString(hash).Replace("-", "");
    }

    public string MD5
    {
        // Returns whatever GetLocalValue last cached and computes nothing itself.
        get { return m_hashCode; }
    }

    public void ShowErrorTips()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(1050008);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
    }
}
