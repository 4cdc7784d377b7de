using UnityEngine;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System;

public class CDownLoadMgr : MonoBehaviour
{

    private static CDownLoadMgr _Instance;

    public static CDownLoadMgr Instance
    {
        get
        {
            if (_Instance == null)
            {
                CheckMono();
            }
            return _Instance;
        }
        private set
        {
        }
    }
    List<CBaseDownloadFile> m_tasks = new List<CBaseDownloadFile>();
    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(this);
        StartCoroutine(CheckInVaildTask());
    }
    private static void CheckMono()
    {
        GameObject obj = GameObject.Find("_DownloadMgr");
        if (obj == null)
        {
            obj = new GameObject();
            obj.name = "_DownloadMgr";
        }
        TortaDorTools.GetOrAddComponent<CDownLoadMgr>(obj);
    }

    public static void DownLoad(string url, string savePath, Action<CDownLoadMgr.EnumDownLoadStatus, string> cb, 
        int reTryTimes, CDownLoadMgr.EnumDownWay dlWay = CDownLoadMgr.EnumDownWay.DL_ThreadPool, bool supReDownload = false, string fileMD5 = "")
    {
        CBaseDownloadFile downloadFile = new CBaseDownloadFile();
        downloadFile.Init(url, savePath, cb, reTryTimes, dlWay, supReDownload, fileMD5);
        Instance.BeginDownLoad(downloadFile);
    }
    public void StopAll()
    {
        for (int i = 0; i < m_tasks.Count;i++ )
        {
            m_tasks[i].Stop();
        }
        m_tasks.Clear();
    }

    IEnumerator CheckInVaildTask()
    {
        while (true)
        {
            List<CBaseDownloadFile> validTasks = new List<CBaseDownloadFile>();
            for (int i = 0; i < m_tasks.Count; i++)
            {
                if (m_tasks[i].IsDownloading())
                {
                    validTasks.Add(m_tasks[i]);
                }
                else
                {
                    m_tasks[i].DoCB();
                }
            }
            m_tasks = validTasks;
            yield return new WaitForSeconds(Time.deltaTime);
        }

    }
    public void BeginDownLoad(CBaseDownloadFile task)
    {
        m_tasks.Add(task);
        EnumDownWay dlWay = task.m_dlWay;
        switch (dlWay)
        {
            case EnumDownWay.DL_Thread:
                Thread th = new Thread(task.TryWork);
                th.Start();
                break;
            case EnumDownWay.DL_ThreadPool:
                {
					#if !WP_PLATFORM
                    WaitCallback temp = null;
                    if (temp == null)
                    {
                        temp = (object stateInfo) =>
                        {
                            task.TryWork();
                        };
                    }
                    ThreadPool.QueueUserWorkItem(temp);
					#else
					task.TryWork();
					#endif
                    break;
                }
            case EnumDownWay.DL_Direct:
                task.TryWork();
                break;
        }
    }



    public enum EnumDownLoadStatus
    {
        EDLS_NONE,
        EDLS_SUCCESS,
        EDLS_MD5Error,
        EDLS_NETERROR,
        EDLS_STOP,
    }

    public enum EnumDownWay
    {
        DL_Thread,
        DL_ThreadPool,
        DL_Direct,
    }

}
