/*
 * Downloads one URL to a file under Unity's persistent data folder, with retries, optional resume
 * and MD5 checking. Init stores the target and options. TryWork then calls Worker once per attempt
 * until one succeeds or the attempts run out, and Worker streams the response to disk and records
 * the outcome in m_downLoadStatus. The volatile m_stop flag is shared across threads: Stop sets it
 * to cut a transfer short, and TryWork sets it when it returns, which is how IsDownloading tells a
 * polling caller the task has finished. DoCB then hands the final status and MD5 to the callback.
 */
using System.Collections.Generic;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.IO;
using UnityEngine;
using System;


public class CBaseDownloadFile : UnityEngine.Object
{
    private String m_url = "";
    private String m_savePath = "";
    private bool m_supReDownload;
    public int m_curTry = 0;
    /// <summary>
    /// Bytes written in the current attempt. When resuming, this starts at the existing file
    /// length.
    /// </summary>
    private long _m_downloadBits = 0;
    private string m_md5;
    private string m_serverMD5;
    private bool m_init = false;
    /// <summary>
    /// Volatile because Stop may run on another thread while Worker's read loop checks this flag.
    /// </summary>
    private volatile bool m_stop;
    private Action<CDownLoadMgr.EnumDownLoadStatus, string> m_dlCB = null;
    /// <summary>
    /// Static, so Worker bodies are serialized across every instance: only one transfer runs at a
    /// time in the whole process.
    /// </summary>
    private static object _locker = new object();

    public CDownLoadMgr.EnumDownWay m_dlWay = CDownLoadMgr.EnumDownWay.DL_ThreadPool;
    public int m_tryTimes = 1;
    /// <summary>
    /// Read-only in effect: the setter ignores the value, and only Worker changes the backing
    /// field.
    /// </summary>
    public long m_downloadBits 
    {
        get 
        {
            return _m_downloadBits;
        }
        set 
        { 
            
        }
    }

    public volatile CDownLoadMgr.EnumDownLoadStatus m_downLoadStatus;
    /// <summary>
    /// reTryTimes counts extra attempts, so 0 gives one attempt and 2 gives three.
    /// </summary>
    public virtual void Init(String url, String savePath, Action<CDownLoadMgr.EnumDownLoadStatus, string> cb, 
        int reTryTimes, CDownLoadMgr.EnumDownWay dlWay = CDownLoadMgr.EnumDownWay.DL_ThreadPool, bool supReDownload = false, string serverMD5 = "")
    {
        this.m_url = url;
        this.m_savePath = Application.persistentDataPath + '/' + savePath;
        this.m_dlCB = cb;
        this.m_dlWay = dlWay;
        this.m_supReDownload = supReDownload;
        m_tryTimes = reTryTimes + 1;
        m_curTry = 0;
        m_md5 = "";
        m_serverMD5 = serverMD5;
        //if download file , md5 can't find server md5
        if (string.IsNullOrEmpty(m_serverMD5)) 
        {
            m_supReDownload = false;
        }
        m_init = true;
    }

    /// <summary>
    /// m_stop starts false, so a task that has been initialized but not yet run also counts as
    /// downloading.
    /// </summary>
    public bool IsDownloading()
    {
        return !m_stop;
    }

    public void Reset()
    {
        m_stop = false;
        this.m_downLoadStatus = CDownLoadMgr.EnumDownLoadStatus.EDLS_NONE;
    }

    public void TryWork()
    {
        m_stop = false;
        // Attempts stop early once one reports success. A stop, network error or MD5 mismatch uses
        // up an attempt and leads to the next.
        while (m_curTry < m_tryTimes && m_downLoadStatus != CDownLoadMgr.EnumDownLoadStatus.EDLS_SUCCESS)
        {
            m_curTry += 1;
            Worker();
        }
        m_stop = true;
    }
    public virtual void Worker()
    {
        _m_downloadBits = 0;
        FileStream fs = null;
        HttpWebResponse response = null;
        Stream stream = null;
        // Everything inside runs under the shared static lock, including the blocking network
        // reads.
        lock (_locker)
        {
            try
            {
                long lastpos = 0;

                if (File.Exists(this.m_savePath) && m_supReDownload)
                {
                    fs = File.OpenWrite(this.m_savePath);
                    lastpos = fs.Length;
                    // OpenWrite leaves the position at 0, so seeking by the file length from
                    // Current puts it at the end. Example: a 500-byte partial file is appended to
                    // from byte 500.
                    fs.Seek(lastpos, SeekOrigin.Current);
                }
                else
                {
                    // Without resume, any leftover file is discarded so the download starts from
                    // byte 0.
                    if (File.Exists(this.m_savePath))
                        File.Delete(this.m_savePath);//remove the file, from beginning
                    string dir = Path.GetDirectoryName(this.m_savePath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    fs = File.Open(this.m_savePath, FileMode.Create);
                    lastpos = 0;
                }

                HttpWebRequest dRequest = null;
                if (m_url.StartsWith("https"))
                {
                    // This replaces the process-wide certificate callback. From then on, only
                    // certificates with no SSL policy errors are accepted.
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                    dRequest = (HttpWebRequest)WebRequest.Create(m_url);
                    dRequest.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    dRequest = (HttpWebRequest)WebRequest.Create(m_url);
                }
                dRequest.Timeout = 10 * 1000;
                // Requests only the bytes after the existing part, and counts that part as already
                // downloaded.
                if (lastpos > 0)
                {
                    Debug.Log("lastPos:" + lastpos);
                    ((HttpWebRequest)dRequest).AddRange((int)lastpos);//告诉服务器从文件流什么位置开始请求数据
                    _m_downloadBits = lastpos;
                }
                response = (HttpWebResponse)dRequest.GetResponse();//发送请求并获取相应回应数据
                
                byte[] buffer = new byte[1048576];
                stream = response.GetResponseStream();
                int readSize = stream.Read(buffer, 0, 1048576);//将响应流的数据读到buffer
                // Reads in 1 MiB chunks until the stream ends or Stop is called.
                while (readSize > 0 && !m_stop)
                {
                    fs.Write(buffer, 0, readSize);//从buffer读到文件流
                    _m_downloadBits += readSize;
                    readSize = stream.Read(buffer, 0, 1048576);
                }
                stream.Close();
                response.Close();
                fs.Close();
                fs = null;
                // A stopped attempt skips the MD5 check and leaves m_md5 as it was.
                if (m_stop)
                {
                    m_downLoadStatus = CDownLoadMgr.EnumDownLoadStatus.EDLS_STOP;
                }
                else
                {
                    m_md5 = CFileTools.GenMD5(this.m_savePath);
                    // The MD5 is compared only when resume is on. A mismatch deletes the file so
                    // the next attempt starts over instead of appending to bad data.
                    if (m_supReDownload && m_md5 != m_serverMD5)
                    {
                        File.Delete(this.m_savePath);
                        m_downLoadStatus = CDownLoadMgr.EnumDownLoadStatus.EDLS_MD5Error;
                    }
                    else 
                    {
                        m_downLoadStatus = CDownLoadMgr.EnumDownLoadStatus.EDLS_SUCCESS;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Handles are closed on any failure. A partial file is left on disk, so a
                // resume-enabled retry continues from it.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                m_downLoadStatus = CDownLoadMgr.EnumDownLoadStatus.EDLS_NETERROR;
                Debug.LogError(ex.ToString());
            }
           
        }
    }
    public void Stop()
    {
        m_stop = true;
    }

     /// <summary>
     /// The check passes only when the chain had no SSL policy errors.
     /// </summary>
     static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
    {
        return errors == System.Net.Security.SslPolicyErrors.None;
    }

    /// <summary>
    /// Runs the callback with the last attempt's status and the MD5. The MD5 is empty unless an
    /// attempt finished without being stopped.
    /// </summary>
    public void DoCB()
    {
        if (m_dlCB != null)
        {
            m_dlCB(m_downLoadStatus, m_md5);

        }
    }

    /// <summary>
    /// get remote server file size
    /// </summary>
    long GetContentLength(string url)
    {
        // This makes its own request, separate from Worker and outside the lock, and returns the
        // response's ContentLength.
        HttpWebRequest dRequest = null;
        if (m_url.StartsWith("https"))
        {
            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
            dRequest = (HttpWebRequest)WebRequest.Create(m_url);
            dRequest.ProtocolVersion = HttpVersion.Version10;
        }
        else
        {
            dRequest = (HttpWebRequest)WebRequest.Create(m_url);
        }
        dRequest.Timeout = 10 * 1000;
        HttpWebResponse response = (HttpWebResponse)dRequest.GetResponse();//发送请求并获取相应回应数据
        long cl = response.ContentLength;
        response.Close();
        return cl;
    }
}
