/*
 * Downloads one zipped update package and unpacks it, reporting progress to the update window and
 * the outcome to a callback. A subclass sets m_updateType in Init. BeginUpdate then stores the
 * UpdateInfo and the callback, resets the retry counter and resolves the writable base path, after
 * which the subclass starts DownloadUpdateFiles. The coroutine runs the download and the unzip
 * each on its own thread and polls their status fields every frame. It retries the
 * download-and-unzip cycle up to three times, then EndUpdate reports the result flags, version,
 * md5 and language.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using UnityEngine;
using XGameUpdateData;
using zenrelin;

public class UpdateBase : TortaDorMonoBehaviour
{
    #region static member

    /// <summary>
    /// Stays MAX until a subclass Init sets the real type; EndUpdate passes it as the callback's
    /// first argument.
    /// </summary>
    protected UpdateType m_updateType = UpdateType.MAX;

    private const int m_downloadRetryMaxCount = 3;

    private UpdateEndCB m_endUpdateCB;


    #endregion

    #region property member

    protected XGameUpdateData.UpdateInfo m_UpdateInfo;
    private string m_availablePath;
    public string m_downloadPath;
    private int m_downloadRetryTimes;
    /// <summary>
    /// Holds UpdateResult values combined as bit flags; subclasses may OR in more before EndUpdate
    /// reports them.
    /// </summary>
    protected int m_updateResult;
    public bool m_needUpdate;

    private int m_currentIndex;
    private int m_totalIndex;
    private string m_version = "";

    private Thread m_unzipThread;
    private Thread m_downLoadThread;
    #endregion

    #region method
    public virtual void Init(int current, int totalIndex, string version, string downloadPath)
    {
        m_currentIndex = current;
        m_totalIndex = totalIndex;
        m_version = version;
        m_downloadPath = downloadPath;
    }

    public virtual void Release()
    {

    }

    /// <summary>
    /// Works like Init but leaves m_downloadPath and the update type as they were.
    /// </summary>
    public void InitBonus(int current, int totalIndex, string version)
    {
        m_currentIndex = current;
        m_totalIndex = totalIndex;
        m_version = version;
    }
    public virtual void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, UpdateEndCB endCallBack)
    {
        CDebug.LogWarning("begin update" + m_updateType);

        m_UpdateInfo = updateInfo;
        m_endUpdateCB = endCallBack;
        if (m_UpdateInfo == null)
        {
            m_updateResult = (int)UpdateResult.ASSETS_UPDATE_PARAM_ERROR;
            EndUpdate();
            return;
        }

        // Every local zip and unzip path is built under this directory, and IsUnderAvailablePath
        // checks against it.
        m_availablePath = TortaDorTools.AvailablePath + Path.DirectorySeparatorChar;

        //first download
        m_downloadRetryTimes = 0;

        // Starts as success; DownloadFiles overwrites it on each attempt.
        m_updateResult = (int)UpdateResult.ASSETS_UPDATE_SUCCESS;
    }

    public virtual void EndUpdate()
    {
        CDebug.LogWarning("endupdate" + m_updateType);

        // A missing info or language is sent as an empty string and the language is lower-cased,
        // so the callback always receives non-null strings.
        string md5 = m_UpdateInfo != null ? m_UpdateInfo.md5 : "";
        string lang = (m_UpdateInfo != null && m_UpdateInfo.lang != null) ? m_UpdateInfo.lang.ToLower() : "";
        m_endUpdateCB((int)m_updateType, m_updateResult, m_version, md5, lang);
    }

    #endregion

    #region private method

    //1.下载文件
    protected void DownloadUpdateFiles()
    {
        StartCoroutine(DownloadFiles());
    }

    IEnumerator DownloadFiles()
    {
        // A package with no name, no md5 or a non-positive size is rejected before any path is
        // built or the UI is touched.
        if (string.IsNullOrEmpty(m_UpdateInfo.name) || string.IsNullOrEmpty(m_UpdateInfo.md5) || m_UpdateInfo.size <= 0)
        {
            m_updateResult = (int)UpdateResult.ASSETS_UPDATE_PARAM_ERROR;
            EndUpdate();
            yield break;
        }

        HandleUpdateWindow updateWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.update_ui_window, "") as HandleUpdateWindow;
        string downloadedSize = "0";

        // Size is treated as bytes and shown in MiB with two decimals, so 5242880 gives 5.00.
        string totalSize = Convert.ToDouble((float)m_UpdateInfo.size / 1024.0f / 1024.0f).ToString("0.00");
        updateWindow.SetText(UpdateSys.GetUpdateTxt((int)Language.HAS_UPDATE_SIZE) + downloadedSize + "M/" + totalSize + "M    (" + m_currentIndex + "/" + m_totalIndex + ")");
        updateWindow.SetProgress(0);

        // The remote URL is the base download path plus the name and .zip. The local copy also
        // adds the version and language: name res, version 1.2 and lang cn become res1.2_cn.zip
        // under the available path.
        string zipDownloadPath = m_downloadPath + m_UpdateInfo.GenDownloadPath();

        string localZipPath = m_availablePath +
                              m_UpdateInfo.name + m_version + "_" +
                              m_UpdateInfo.lang + ".zip";
        string unzipPath = m_availablePath + m_UpdateInfo.GenUnZipPath();

        if (!IsUnderAvailablePath(localZipPath) || !IsUnderAvailablePath(unzipPath))
        {
            Debug.LogError("invalid update path:" + m_UpdateInfo.name);
            m_updateResult = (int)UpdateResult.ASSETS_UPDATE_PARAM_ERROR;
            EndUpdate();
            yield break;
        }

        CDownLoadFile downFile;
        bool bSuccess = false;

        // The post-increment gives three attempts, with the counter at 0, 1 and 2 when checked. A
        // failed download or unzip loops back to a fresh download, and success sets bSuccess to
        // stop the loop.
        while (m_downloadRetryTimes++ < m_downloadRetryMaxCount && !bSuccess)
        {   
            downFile = new CDownLoadFile(localZipPath, zipDownloadPath, m_UpdateInfo.md5);
            m_downLoadThread = new Thread(downFile.BeginDownLoad);
            m_downLoadThread.Start();

            while (downFile.m_downLoadStatus == CDownLoadFile.EnumDownLoadStatus.EDLS_WAIT)
            {
                // The download fills the first 70% of the bar, so 5 MiB of a 10 MiB package shows
                // 0.35.
                updateWindow.SetProgress((float)downFile.m_hasDownLoadBits * 0.7f / m_UpdateInfo.size);

                downloadedSize = Convert.ToDouble(downFile.m_hasDownLoadBits * 1.0f / 1024.0f / 1024.0f).ToString("0.00");

                updateWindow.SetText(UpdateSys.GetUpdateTxt((int)Language.HAS_UPDATE_SIZE) + " " + downloadedSize + "M/" + totalSize + "M    (" + m_currentIndex + "/" + m_totalIndex + ")");
                yield return new WaitForSeconds(Time.deltaTime);
            }

            if (downFile.m_downLoadStatus != CDownLoadFile.EnumDownLoadStatus.EDLS_SUCCESS)
            {
                Debug.LogError("download error:" + downFile.m_downLoadStatus);
                //retry
                if (m_downloadRetryTimes >= m_downloadRetryMaxCount)
                {
                    // Only the last failed attempt records an error, setting both the download and
                    // unzip flags; earlier failures keep the previous result while the loop
                    // retries.
                    m_updateResult = (int)UpdateResult.ASSETS_UPDATE_DOWNLOAD_ERROR;
                    m_updateResult |= (int)UpdateResult.ASSETS_UPDATE_UNZIP_ERROR;
                }
                continue;
            }

            // Unzips the zip just downloaded into the available path plus the package name.
            CUnzipFile unzipFile = new CUnzipFile(unzipPath, localZipPath);

            m_unzipThread = new Thread(unzipFile.BeginUnzip);
            m_unzipThread.Start();

            CUnzipFile.EnumUnzipStatus unzipState;
            while (unzipFile.m_unzipState == CUnzipFile.EnumUnzipStatus.EUS_UNCOMPLETE)
            {
                // Unzipping fills the remaining 30%, so a rate of 0.5 shows 0.85.
                updateWindow.SetProgress(0.7f + unzipFile.m_rate * 0.3f);

                downloadedSize = Convert.ToDouble((float)unzipFile.m_rate * unzipFile.m_totalSize / 1024.0f / 1024.0f).ToString("0.0");
                totalSize = Convert.ToDouble((float)unzipFile.m_totalSize / 1024.0f / 1024.0f).ToString("0.0");

                updateWindow.SetText(UpdateSys.GetUpdateTxt((int)Language.UNZIP_TXT) + "    (" + m_currentIndex + "/" + m_totalIndex + ")");

                yield return new WaitForSeconds(Time.deltaTime);
            }

            unzipState = unzipFile.m_unzipState;
            if (unzipState == CUnzipFile.EnumUnzipStatus.EUS_SUCCESS)
            {
                m_updateResult = (int)UpdateResult.ASSETS_UPDATE_SUCCESS;

                bSuccess = true;
            }
            else
            {
                // An unzip failure is recorded, and the loop still retries from the download while
                // attempts remain.
                m_updateResult = (int)UpdateResult.ASSETS_UPDATE_UNZIP_ERROR;
            }
        }

        EndUpdate();
    }

    /// <summary>
    /// Normalizes both paths and requires the target to lie strictly inside the base. A name with
    /// .. that resolves outside is refused, as is the base directory itself. Any exception from
    /// path resolution counts as outside.
    /// </summary>
    private bool IsUnderAvailablePath(string path)
    {
        try
        {
            string basePath = Path.GetFullPath(m_availablePath);
            string fullPath = Path.GetFullPath(path);
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    //退出后的安全性更高点。太早丢弃会引起警告信息
    void OnApplicationQuit()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return;
        }

        /*
         * 现在下载线程在Unity.exe进程里面，不会因为游戏退出而关闭，所以这里需要手动关闭
         */
        if(m_downLoadThread != null)
        {
            m_downLoadThread.Abort();
        }

        if (m_unzipThread != null)
        {
            m_unzipThread.Abort();
        }
        
    }

    #endregion
}
