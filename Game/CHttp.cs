/*
 * Queues HTTP GET requests and runs at most four at once on background threads, passing each
 * response body to a callback as a UTF-8 string. CHttpRequest appends a request to a static
 * pending list and returns its id. Update, called once per frame, drops finished threads from the
 * running list and starts at most one pending request per call. Callbacks get "-2" on any error or
 * when removed from the queue, and "-1" when a read ends stopped.
 */
using UnityEngine;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using tortador;
using zenrelin;
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class CHttp
{
	/// <summary>
	/// One 1 MiB read buffer is allocated per running request.
	/// </summary>
	private const int BUFFER_LENGTH = 1024 * 1024;
	
	private static List<Thread> CThreadPool = new List<Thread>();
	private static List<CHttp> CHttpBuffer = new List<CHttp>();
	private static int ThreadLimit = 4;
	private static int idCounter = 0;
	private static int tagCounter = 0;
	
	

	// Call Per Frame
	public static void Update()
	{
		// Builds a new list of alive threads rather than removing finished ones in place.
		List<Thread> runningList = new List<Thread>();
		for(int i = 0; i < CThreadPool.Count; i++)
		{
			if (CThreadPool[i].IsAlive)
				runningList.Add (CThreadPool[i]);
		}

		CThreadPool = runningList;

		// With four threads alive nothing starts. With three, the oldest queued request starts.
		// Only one request starts per call, so four queued requests with an empty pool need four
		// frames to all be running.
		if(CThreadPool.Count < ThreadLimit)
		{
			if(CHttpBuffer.Count > 0)
			{
				CHttp cHttp = CHttpBuffer[0];
				cHttp.Start();
				CHttpBuffer.RemoveAt(0);
			}
		}
	}
	
	/// <summary>
	/// timeLimit is in milliseconds and is used as both the request timeout and the stream read
	/// timeout.
	/// </summary>
	public static int CHttpRequest(string url, System.Action<string> callBack,int timeLimit = 10000)
	{
		CHttp cHttp = new CHttp(url,callBack,timeLimit);
		CHttpBuffer.Add (cHttp);
		return cHttp.m_id;
	}

	/// <summary>
	/// Only requests still waiting in the queue are affected. Each removed request gets "-2" on the
	/// calling thread, not on a worker thread.
	/// </summary>
	public static void RemoveHttpByIDs(List<int> ids)
	{
		List<CHttp> tmpHttps = new List<CHttp>();
		for(int i = 0; i < CHttpBuffer.Count; i++)
		{
			if(ids.Contains(CHttpBuffer[i].m_id))
			{
				if(CHttpBuffer[i].m_callBack!=null)
					CHttpBuffer[i].m_callBack("-2");
			}
			else
				tmpHttps.Add(CHttpBuffer[i]);
		}
		CHttpBuffer = tmpHttps;
	}
	
	public enum EnumDownLoadStatus
	{
		EDLS_NONE,
		EDLS_SUCCESS,
		EDLS_NETERROR,
		EDLS_STOP,
	}

	private string m_url;
	private Action<string> m_callBack;
	private bool m_stop;
	/// <summary>
	/// Written by the worker thread. It stays EDLS_NONE until Main finishes.
	/// </summary>
	public  volatile EnumDownLoadStatus m_downLoadStatus;
	private Thread m_thread;
	private int m_timeLimit = 10000;
	private int m_id;
	
	public CHttp(string url,Action<string> callBack,int timeLimit)
	{
		m_url = url;
		m_callBack = callBack;
		m_timeLimit = timeLimit;
		// The first request gets id 1.
		m_id = ++idCounter;
	}
	
	public void Start()
	{	
		m_thread = new Thread(Main);
		m_thread.Start();
		// Registered after starting, so the next Update counts it as running.
		CThreadPool.Add (m_thread);
	}
	
	void Main()
	{
		try
		{
			HttpWebRequest req = null;
			if(m_url.StartsWith("https"))
			{
				// This callback is set on ServicePointManager, so it applies to every request in
				// the process, not only this one.
				ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
				req = (HttpWebRequest) WebRequest.Create(m_url);
				req.ProtocolVersion = HttpVersion.Version10;
			}
			else
				req = (HttpWebRequest) WebRequest.Create(m_url);
			req.Timeout = m_timeLimit;
			// The body is read in chunks into a MemoryStream until Read returns 0.
			Stream stream = req.GetResponse().GetResponseStream();
			stream.ReadTimeout = m_timeLimit;
			
			//使用缓冲区接收网络上传过来的数据.
			byte[] buf = new byte[BUFFER_LENGTH];
			int length = 0;
			length = stream.Read(buf, 0, BUFFER_LENGTH);
			MemoryStream ms = new MemoryStream();
			//把数据读取完毕为止,其实就是把数据返回到buffer里面中的一个过程.
			while (length > 0 || m_stop)
			{
				ms.Write(buf, 0, length);
				length = stream.Read(buf, 0, BUFFER_LENGTH);
			}
			
			stream.Close();
			if(m_stop)
			{
				if(m_callBack != null)
				m_callBack("-1");
				m_downLoadStatus = EnumDownLoadStatus.EDLS_NETERROR;
			}
			else 
			{
				if(m_callBack!=null)
				{
					// GetBuffer can be longer than the data written, so only Length bytes are
					// copied.
					byte[] result = new byte[ms.Length];
					Buffer.BlockCopy(ms.GetBuffer(),0,result,0,(int)ms.Length);
					// Callback exceptions are caught here, so a failing callback is only logged
					// and not called a second time with "-2".
					try { m_callBack(Encoding.UTF8.GetString(result)); }
					catch(System.Exception ce) { Debug.LogError("callback error" + ce.Message); }
				}
				m_downLoadStatus = EnumDownLoadStatus.EDLS_SUCCESS;
			}
		}
		catch(System.Exception e) { 
			Debug.LogError("trans error" + e.Message);
			if(m_callBack!=null)
				m_callBack("-2");
			m_downLoadStatus = EnumDownLoadStatus.EDLS_NETERROR;
		}
	}
	
	/// <summary>
	/// A certificate is accepted only when SSL reports no policy errors.
	/// </summary>
	private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
	{
		return errors == SslPolicyErrors.None;
	}
}
