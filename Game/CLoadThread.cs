/*
 * Runs startup work on a background thread, then waits for a server response package and hands it
 * to the card, weapon and passive-skill systems. Run starts the thread. On the first run across
 * all instances, Main performs a protobuf round trip and loads the resource tables. It then polls
 * every millisecond until BeginNetCallBack supplies a package, processes that package once, and
 * exits. Callers poll the three Check methods for progress. Close stops the loop and aborts the
 * thread, except on the iPhone player.
 */
using System;
using System.Threading;
using System.IO;
using tortador;
using ProtoBuf;
using zenrelin;
using UnityEngine;

public class CLoadThread {
    private Thread m_thread;

    private bool m_packDone;
    private bool m_loadTableDone;
    private bool m_netCBDone;
    private SCPackage m_cswmsg;

    /// <summary>
    /// Static, so the pack and table steps run once per process, not once per instance. On later
    /// instances m_packDone and m_loadTableDone stay false because those steps are skipped.
    /// </summary>
    private static bool m_hasInit;

    public CLoadThread()
    {
    }

    /// <summary>
    /// Starts true so the first Run proceeds. It is false while the worker loop runs.
    /// </summary>
    bool m_quit = true;

    public void Run()
    {
        // Calling Run while a worker is still looping does nothing.
        if (m_quit == false)
        {
            return;
        }
        m_netCBDone = false;
        m_quit = false;
        // Cleared so a package from an earlier run is not processed again.
        m_cswmsg = null;
            
        m_thread = new Thread(Main);
        m_thread.Start();
    }

    /// <summary>
    /// The worker thread reads this field and picks up the package at its next poll, about a
    /// millisecond later.
    /// </summary>
    public void BeginNetCallBack(SCPackage cswms)
    {
        m_cswmsg = cswms;
    }

    public void Close()
    {
        m_quit = true;
        if (m_thread != null)
        {
            // On the iPhone player the thread is not aborted. It exits when the loop next sees
            // m_quit.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return;
            }
            m_thread.Abort();
        }
    }

    void Main()
    {
        if (!m_hasInit)
        {
            BeginPack();
            BeginLoad();
        }
        m_hasInit = true;
        // The loop ends when Close or RunCallBack sets m_quit.
        while(!m_quit)
        {
            if(!m_netCBDone && m_cswmsg!=null)
            {
                RunCallBack();
            }

			Thread.Sleep(1);
        }
    }

    /// <summary>
    /// Serializes an empty router-get request, then serializes and deserializes a success response.
    /// The bytes and the result are discarded; only m_packDone records that the step finished.
    /// </summary>
    void BeginPack()
    {
        {
            CSPackage pkg = new CSPackage();
            pkg.head = new CSPackageHead();
            pkg.head.cmd = CS_CMD.CS_LOGIC_CMD_ROUTER_GET;
            pkg.body = new CSPackageBody();

            MemoryStream msPkg = new MemoryStream();
            Serializer.Serialize(msPkg, pkg);
            byte[] data = new byte[msPkg.Length];
                   
            // Copies exactly Length bytes, since GetBuffer can hold more than was written.
            Buffer.BlockCopy(msPkg.GetBuffer(), 0, data, 0, (int)msPkg.Length);
        }

        {
            SCPackage spkg = new SCPackage();
            spkg.head = new SCPackageHead();
            spkg.head.cmd = CS_CMD.CS_LOGIC_CMD_ROUTER_GET;
            spkg.head.errno = CS_ERRNO.COMMON_SUCCESS;
            spkg.head.seq = 0;
            spkg.body = new SCPackageBody();

            MemoryStream msPkg = new MemoryStream();
            Serializer.Serialize(msPkg, spkg);
            byte[] data = new byte[msPkg.Length];
                   
            Buffer.BlockCopy(msPkg.GetBuffer(), 0, data, 0, (int)msPkg.Length);

            MemoryStream ms = new MemoryStream(data);
            Serializer.Deserialize<SCPackage>(ms);
        }
		m_packDone = true;
    }

    void BeginLoad()
    {
        // The Lua manager is created before the tables are loaded, whatever happens to the table
        // loads.
        WindowBaseLua.m_luaMgr = new LuaScriptMgr ();

        // One try covers every table. A failure skips the tables after it, yet m_loadTableDone
        // still becomes true.
        try
        {
            ResourceSys rs = ResourceSys.Instance;
				
            rs.GetTable<ResMonsterList>();
            rs.GetTable<ResMonsterModelList>();
            rs.GetTable<ResSkillList>();
            rs.GetTable<ResSkillDisplayList>();
            rs.GetTable<ResDamageList>();
            rs.GetTable<ResItemsList>();
            rs.GetTable<ResComBoList>();
            rs.GetTable<ResTaskList>();
            rs.GetTable<ResGuideStepConditionList>();
            rs.GetTable<ResPlotList>();
            rs.GetTable<ResCardStateList>();
            rs.GetTable<ResCardEquipList>();
            rs.GetTable<ResCardStarUpList>();
            rs.GetTable<ResCardSkillList>();
            rs.GetTable<ResShopList>();
            rs.GetTable<ResConstellationList>();
            rs.GetTable<ResConstellationModelList>();
            rs.GetTable<ResWeaponList>();
            rs.GetTable<ResPlayerSkillLevelUpList>();
            rs.GetTable<NewResPassiveSkillDescList>();
            rs.GetTable<ResSkillPointAwardList>();
            rs.GetTable<ResBattleSoundList>();
            rs.GetTable<ResWeaponAnimList>();
            rs.GetTable<ResWeaponStrongList>();
            rs.GetTable<ResChapterList>();
            rs.GetTable<ResMapList>();
            rs.GetTable<ResVIPList>();
            rs.GetTable<ResRefineList>();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("Load Table Error:" + ex.ToString());
        }
        m_loadTableDone = true;
    }

    void RunCallBack()
    {
        // Each system is initialised in its own try, so one failure does not skip the others.
        // Errors are only logged.
        try
        {
            CCardSys.Instance.InitCard(m_cswmsg.body.cardData_one_Rsp);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("[Exception]" + ex.ToString());
        }
        try
        {
            WeaponSys.CreateInstance().InitData(m_cswmsg);
        }
		catch (System.Exception ex)
        {
            Debug.LogError("[Exception]" + ex.ToString());
        }
        try
        {
            PSkillSys.Instance.InitPSkill(m_cswmsg,true);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("[Exception]" + ex.ToString());
        }
        // Set only after all three steps. m_quit ends the worker loop, so the thread finishes
        // after this call.
        m_netCBDone = true;
        m_quit = true;
    }

    /// <summary>
    /// These flags are written by the worker thread and polled by the caller.
    /// </summary>
    public bool CheckPackDone()
    {
        return m_packDone;
    }

    public bool CheckLoadTableDone()
    {
        return m_loadTableDone;
    }

    public bool CheckNetCBDone()
    {
        return m_netCBDone;
    }
}
