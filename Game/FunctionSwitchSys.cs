/*
 * Lazily builds a singleton that copies per-function on/off flags from the ResFunctionSwitchList
 * resource table into a dictionary, then answers whether a function ID is enabled, treating IDs
 * absent from the table as enabled.
 */
using System.Collections.Generic;
using ProtoBuf;
using zenrelin;
using UnityEngine;

public class FunctionSwitchSys
{
    static private FunctionSwitchSys _instance;
    static public FunctionSwitchSys Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FunctionSwitchSys();
                // When Init fails, the instance is dropped so the next access retries, and this
                // access returns null.
                if (!_instance.Init())
                {
                    _instance = null;
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// Maps function ID to its open flag; only Init fills it, and a later duplicate key overwrites
    /// the earlier one.
    /// </summary>
    private Dictionary<int, bool> m_functionDic = new Dictionary<int, bool>();

    private FunctionSwitchSys()
    {
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns>初始化是否成功</returns>
    public bool Init()
    {
        if (ResourceSys.Instance != null)
        {
            Dictionary<object, IExtensible> resDic = ResourceSys.Instance.GetTable<ResFunctionSwitchList>();
            if(resDic == null)
            {
                return false;
            }
            foreach (KeyValuePair<object, IExtensible> kvData in resDic)
            {
                ResFunctionSwitch data = kvData.Value as ResFunctionSwitch;
                // Table keys must be boxed doubles, unboxed before truncating to int; IsOpen of 1
                // means enabled, any other value disabled.
                m_functionDic[(int)((double)(kvData.Key))] = (data.IsOpen == 1);

            }
            return true;
        }
        return false;
    }
    public bool GetFuntionByEnum(EnumFunctionID enumSwitch)
    {
        // MatrialFurnace and CardFurnace are answered by the switches of EquipRefine and
        // ExchangeShop.
        if (enumSwitch == EnumFunctionID.MatrialFurnace)
        {
            enumSwitch = EnumFunctionID.EquipRefine;
        }
        if (enumSwitch == EnumFunctionID.CardFurnace)
        {
            enumSwitch = EnumFunctionID.ExchangeShop;
        }
        return GetFunctionSwitch((int)enumSwitch);
    }

    public bool GetFuntionByEnum(EnumFunctionSwitchID eID)
    {
        return GetFunctionSwitch((int)eID);
    }

    public bool GetFunctionSwitch(int funID)
    {
        if( false == m_functionDic.ContainsKey(funID))
        {
            return true;
        }
        return m_functionDic[funID];
    }
}
