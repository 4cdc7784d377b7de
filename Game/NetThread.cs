/*
 * Runs a subclass's virtual Main on a dedicated thread. Run starts the thread with the instance
 * itself as its argument, and the static ThreadProc uses it to call Main. Stopping works through a
 * lock-guarded flag that Main can poll. Close sets that flag, aborts the thread except on the
 * iPhone player, and closes the TCP client only in the Windows editor.
 */
using System;
using System.Threading;

using System.Net.Sockets;

public class NetThread{
    private Thread m_thread;
    private bool m_terminateFlag; //!< 是否终止标志. “外部程序”要求thread终止时,会设置此flag.
    private Object m_terminateFlagMutex; //!< m_terminateFlag的互斥变量.
    protected CNetConnection m_NetConnection;
    protected NetTcpClient m_tcpClient;
    protected int m_seq;
    public NetThread(CNetConnection net, NetTcpClient client, int seq){
        // The thread is only created here; nothing runs until Run is called.
        m_thread = new Thread(new ParameterizedThreadStart(ThreadProc));
        m_terminateFlag = false;
        m_NetConnection = net;
        m_tcpClient = client;
        m_seq = seq;
        m_terminateFlagMutex = new Object();
    }

    public void Run(){
        m_thread.Start((object)this);
    }

    public void Close(){
        // The flag is set first, so a Main that polls it sees the request even where no abort
        // follows.
        SetTerminateFlag();

        if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.IPhonePlayer){
            // On the iPhone player no abort happens, so the thread ends only when Main returns on
            // its own.
            m_thread.Abort();
        }

        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor){
            m_tcpClient.Close();
        }
    }

    //thread proc function
    //一个thread容器方法.
    //要在thread里调用对象的方法，最简单的办法就是把该方法和该对象写成一个delegate，传给方法ThreadProc.
    protected static void ThreadProc(Object obj){
        NetThread returner = (NetThread)obj;
        //thread的实体是这个方法Main()，
        //thread已经持有了returner.这个returner的方法；这里相当于告诉thread，要执行的才是returner的方法，Main().
        returner.Main();
    }

    protected virtual void Main(){
    }

    public void WaitTermination(){
        // Blocks the caller until Main returns; calling it before Run makes Thread.Join throw
        // ThreadStateException.
        m_thread.Join();
    }

    #region 当前线程被请求终止时，“外部程序”调用以下函数，
    //设置终止标志 m_terminateFlag = true;
    public void SetTerminateFlag(){
        // The lock makes the write visible to the worker thread that reads it through
        // IsTerminateFlagSet.
        lock (m_terminateFlagMutex)
        {
            m_terminateFlag = true;
        }
    }
    //获取终止标志 m_terminateFlag的值
    protected bool IsTerminateFlagSet()
    {
        lock (m_terminateFlagMutex)
        {
            return m_terminateFlag;
        }
    }
    #endregion
}
