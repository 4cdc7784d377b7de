// Stand-in for Unity (not Unity): WWW and WWWForm, real HTTP through System.Net, file:// read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        volatile bool m_done;
        byte[] m_bytes = new byte[0];
        string m_error;
        public Dictionary<string, string> responseHeaders { get; private set; }
        public string url { get; private set; }

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            responseHeaders = new Dictionary<string, string>();
            // A file: URL is read at once in the constructor, so isDone is already true on return;
            // Unity loads it asynchronously.
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string path = url.Substring(5);
                while (path.StartsWith("//")) path = path.Substring(1);
                try { m_bytes = File.ReadAllBytes(Uri.UnescapeDataString(path)); }
                catch (Exception e) { m_error = e.Message; }
                m_done = true;
                return;
            }
            new Thread(() => Fetch(postData, headers)) { IsBackground = true }.Start();
        }
        void Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                // Only loopback hosts (the local server stand-ins) are asked; any other host fails at once.
                if (!new Uri(url).IsLoopback) throw new WebException("no network for " + new Uri(url).Host);
                var req = (HttpWebRequest)WebRequest.Create(url);
                req.Timeout = 30000;
                if (headers != null)
                    foreach (var kv in headers)
                    {
                        if (kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = kv.Value;
                        else req.Headers[kv.Key] = kv.Value;
                    }
                if (postData != null)
                {
                    req.Method = "POST";
                    if (req.ContentType == null) req.ContentType = "application/x-www-form-urlencoded";
                    using (var s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                using (var resp = (HttpWebResponse)req.GetResponse())
                {
                    Read(resp);
                }
            }
            catch (WebException e)
            {
                m_error = e.Message;
                if (e.Response != null) try { Read((HttpWebResponse)e.Response); } catch (Exception) { }
            }
            catch (Exception e) { m_error = e.Message; }
            m_done = true;
        }
        void Read(HttpWebResponse resp)
        {
            foreach (string k in resp.Headers.AllKeys) responseHeaders[k.ToUpperInvariant()] = resp.Headers[k];
            var ms = new MemoryStream();
            using (var s = resp.GetResponseStream()) s.CopyTo(ms);
            m_bytes = ms.ToArray();
        }

        public override bool keepWaiting { get { return !m_done; } }
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// Jumps from 0 to 1, where Unity reports partial progress during a download.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public string text { get { return m_done ? Encoding.UTF8.GetString(m_bytes) : ""; } }
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
        /// <summary>
        /// Does nothing, so a running request is not aborted, whereas Unity's Dispose stops the
        /// download.
        /// </summary>
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
    }

    public class WWWForm
    {
        readonly StringBuilder m_sb = new StringBuilder();
        public WWWForm() { headers = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        public Dictionary<string, string> headers { get; private set; }
        public void AddField(string name, string value)
        {
            if (m_sb.Length > 0) m_sb.Append('&');
            m_sb.Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }
        public void AddField(string name, int value) { AddField(name, value.ToString()); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(m_sb.ToString()); } }
    }
}
