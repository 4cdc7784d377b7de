/*
 * Streams one URL to a local file and reports the outcome through m_downLoadStatus. The status
 * starts at EDLS_WAIT and is written once, when BeginDownLoad finishes. BeginDownLoad blocks for
 * the whole transfer. The progress counter grows as each chunk reaches the file, so a poller can
 * show progress before the final status arrives.
 */
using System;
using System.IO;
using System.Net;

/// <summary>
/// Downloads one update package to a file on a worker thread and checks its MD5.
/// m_hasDownLoadBits and m_downLoadStatus are polled by the update coroutine.
/// </summary>
public class CDownLoadFile
{
    public enum EnumDownLoadStatus
    {
        EDLS_WAIT,
        EDLS_SUCCESS,
        EDLS_FAIL,
        EDLS_MD5_ERROR,
    }

    /// <summary>
    /// volatile so a polling thread sees the final value written by the thread running
    /// BeginDownLoad.
    /// </summary>
    public volatile EnumDownLoadStatus m_downLoadStatus = EnumDownLoadStatus.EDLS_WAIT;
    /// <summary>
    /// Counts bytes written so far. It rises after each chunk is written.
    /// </summary>
    public long m_hasDownLoadBits;

    string m_localPath;
    string m_url;
    string m_md5;

    public CDownLoadFile(string localPath, string url, string md5)
    {
        m_localPath = localPath;
        m_url = url;
        m_md5 = md5;
    }

    public void BeginDownLoad()
    {
        try
        {
            // Creates the target folder first, because File.Create fails when the directory does
            // not exist.
            Directory.CreateDirectory(Path.GetDirectoryName(m_localPath));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_url);
            using (WebResponse response = request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = File.Create(m_localPath))
            {
                // Copies in 8192-byte chunks. A Read that returns 0 marks the end of the response.
                byte[] buffer = new byte[8192];
                int count;
                while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, count);
                    m_hasDownLoadBits += count;
                }
            }
            // Runs after the using blocks have closed the file, so the hash covers everything
            // written. A null or empty expected hash skips the check; otherwise the comparison
            // ignores letter case.
            if (!string.IsNullOrEmpty(m_md5) && !string.Equals(CFileTools.GenMD5(m_localPath), m_md5, StringComparison.OrdinalIgnoreCase))
            {
                m_downLoadStatus = EnumDownLoadStatus.EDLS_MD5_ERROR;
                return;
            }
            m_downLoadStatus = EnumDownLoadStatus.EDLS_SUCCESS;
        }
        catch (Exception e)
        {
            // Any failure, from the request to the file write, ends here. A partly written file
            // stays on disk, and m_hasDownLoadBits keeps the count it reached.
            CDebug.LogError("download " + m_url + " error:" + e.Message);
            m_downLoadStatus = EnumDownLoadStatus.EDLS_FAIL;
        }
    }
}
