/*
 * Writes a server's name onto the "name" label under a list item of any window; a null item or
 * server changes nothing.
 */
using UnityEngine;
using lorlano;

/// <summary>
/// 登录界面和选服界面共用的服务器条目
/// </summary>
public static class SvrItemExtension
{
    public static void InitSvrItem(this WindowRoot win, Transform item, SCDirServer server)
    {
        if (item != null && server != null)
        {
            win.SetLabel(win.GetTrans(item, "name"), server.name);
        }
    }
}
