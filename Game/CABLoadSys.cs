using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 异步加载系统: downloads (WWW, http, local files) and asset loads run as coroutines and call
/// back on the main thread. No asset bundle is shipped, so GetOB finds nothing and assets come
/// from ResourceMgr (Resources).
/// </summary>
public class CABLoadSys : ISystem
{
    public static CABLoadSys Instance;

    public bool m_initLoginDone = false;
    public float m_unpackRate = 1.0f;

    public override void Init()
    {
        base.Init();
        Instance = this;
        // The login assets need nothing from a bundle.
        m_initLoginDone = true;
    }

    #region 下载
    // txt is "-1" when the download failed.
    public void StartWWW(string url, ReadWWW cb)
    {
        StartCoroutine(LoadWWW(url, delegate(WWW www)
        {
            cb(www == null ? "-1" : www.text);
        }));
    }

    // www is null when the download failed.
    public void StartWWW(string url, ReadWWWw cb)
    {
        StartCoroutine(LoadWWW(url, cb));
    }

    public void StartWWWVi(string url, ReadWWWw cb)
    {
        StartWWW(url, cb);
    }

    public void StartHttp(string url, ReadWWW cb)
    {
        StartWWW(url, cb);
    }

    IEnumerator LoadWWW(string url, ReadWWWw cb)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            CDebug.LogWarning("load " + url + " failed: " + www.error);
            www = null;
        }
        cb(www);
    }

    // bytes is null when the file cannot be read.
    public void StartStreamFile(string path, ReadFileCB cb)
    {
        StartCoroutine(LoadStreamFile(path, cb));
    }

    IEnumerator LoadStreamFile(string path, ReadFileCB cb)
    {
        yield return null;
        cb(File.Exists(path) ? File.ReadAllBytes(path) : null);
    }
    #endregion

    #region 资源
    // An asset from a loaded bundle; none is shipped.
    public UnityEngine.Object GetOB(string name)
    {
        return null;
    }

    public void StartLoadAync(string path, RessType ressType, LoadDsyncCB cb)
    {
        List<CABItemLoad> items = new List<CABItemLoad>();
        items.Add(new CABItemLoad(new RessKey(ressType, path), RessStorgeType.RST_Never));
        StartLoadAync(items, cb);
    }

    public void StartLoadAync(List<CABItemLoad> items, LoadDsyncCB cb)
    {
        StartCoroutine(LoadItems(new List<CABItemLoad>(items), cb));
    }

    // One asset a frame, then the callback.
    IEnumerator LoadItems(List<CABItemLoad> items, LoadDsyncCB cb)
    {
        foreach (CABItemLoad item in items)
        {
            ResourceMgr.InitAsset(item.m_ressKey.m_type, item.m_ressKey.m_ressName, item.m_ressStore);
            yield return null;
        }
        if (cb != null)
        {
            cb();
        }
    }

    public void ReLoadAB()
    {
    }

    // Nothing is packed in the install, so there is nothing to unpack.
    public bool CheckNeedUnpack()
    {
        return false;
    }

    public void UnpackResources()
    {
        m_unpackRate = 1.0f;
    }
    #endregion

    public void OpenCreateCharacterWindow()
    {
        EventSys.Instance.AddEventNow(EEventType.OpenCreateCharacterWindow, true, 1);
    }
}
