using System;
using UnityEngine;

/// <summary>
/// Facebook share, like and invite, reached from Lua and from GameRoot's Facebook callbacks.
/// Without the Facebook SDK on this player nothing is shared and a share answers false.
/// </summary>
public class FacebookShare
{
    public static FBShareCF shareCF = null;
    public static AInviteData m_inviteData = null;
    public static string m_facebookAppID = "";

    // The Facebook config comes with the SDK; there is none to read here.
    public static void ReadConfig()
    {
    }

    public static bool HasFacebookSDK()
    {
        return false;
    }

    public static void LikeCallBack(bool isLike)
    {
        Debug.Log("FacebookShare like: " + isLike);
    }

    public static void ShareCallBack(bool isShare)
    {
        Debug.Log("FacebookShare share: " + isShare);
    }

    public static void AppInviteCallBack(string res)
    {
        Debug.Log("FacebookShare invite: " + res);
    }

    public static void FBAppInviteInfoReq(string accessToken, Action<string> cb)
    {
    }

    public static void FBCSLikePage(string passId)
    {
    }

    public static void FBCSShareImg(string shareImg)
    {
        ShareCallBack(false);
    }

    public static void FBCSShare(string passId, string icon, string title, string desc)
    {
        ShareCallBack(false);
    }

    public static void FBCSAppInvite(string passId, string inviteFriendId)
    {
    }
}
