/*
 * Reads Unity Profiler memory figures, converted to thousands of bytes, and can log them together
 * through CheckMem. Init sets the start time, a 5-second duration and a memory threshold; the
 * update hook is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProfileSys : ISystem
{
    #region 成员变量
    //float
    private float m_startTime;
    /// <summary>
    /// Set to 5.0 in Init.
    /// </summary>
    private float m_constDurTime;

    //uint
    private uint m_maxUsedMem;

    //list
    private List<RessType> filterList = new List<RessType>(); 
    #endregion

    #region ISystem
    public override void Init()
    {
        base.Init();

        m_startTime = 0.0f;
        m_constDurTime = 5.0f;
        // Kept in the same thousand-byte units as the getters below.
        m_maxUsedMem = 590000;
    }

    public override void SysUpdate()
    {
    }
    #endregion

    #region 性能探查
    private void CheckMem()
    {
        UnityEngine.Debug.LogError("CheckMem...");

        //当前内存 = 当前动态内存
        UnityEngine.Debug.LogError("Memory now = " + GetAllMem());

        //预留内存--闲置的预留内存
        UnityEngine.Debug.LogError("Used Reserved = " + GetUnUsedReserved());
        UnityEngine.Debug.LogError("Total Reserved = " + GetTotalReserved());

        //堆栈内存
        UnityEngine.Debug.LogError("Used Heap = " + GetUsedHeapSize());
    }

    /// <summary>
    /// 禁用不在栈中的资源
    /// </summary>
    private void DestroyUnActiveResource()
    {
        //先禁用掉不再栈中的界面
        TortaDorWindowMgr.Instance.DestroyUnActiveWindow();
        //再放资源
        ResourceMgr.Clear(filterList);
    }

    public uint GetMonoUsedMem()
    {
        // Integer division by 1000 truncates; for example, 2,500,999 bytes reads as 2500.
        return Profiler.GetMonoUsedSize()/1000;
    }

    public uint GetAllMem()
    {
        return Profiler.GetTotalAllocatedMemory()/1000;
    }

    public uint GetUsedHeapSize()
    {
        return Profiler.usedHeapSize/1000;
    }

    public uint GetTotalReserved()
    {
        return Profiler.GetTotalReservedMemory()/1000;
    }

    public uint GetUnUsedReserved()
    {
        return Profiler.GetTotalUnusedReservedMemory()/1000;
    }

    public uint GetUsedReserved()
    {
        // Reserved memory in use is total reserved minus its unused part. For example, 8,000,000
        // reserved with 3,000,000 unused gives 5000.
        return ( Profiler.GetTotalReservedMemory() - Profiler.GetTotalUnusedReservedMemory()) / 1000;
    }
    #endregion
}
