/*
 * Finds child Transforms under one root by name through TortaDorUITools.GetTrans. Each hit is
 * cached in a Hashtable keyed by the name, so repeated lookups skip the search. A separate
 * overload searches under any given parent without using the cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CGetTransComponent  {
    Transform m_currentTrans;
    Hashtable m_need_nodes_trans_hash = new Hashtable();
    public CGetTransComponent(Transform currentTrans)
    {
        m_currentTrans = currentTrans;
    }
    public Transform GetTrans(string m_need_node_trans_name,bool forceInit)
    {
        Transform returnTrans = null;

        // The cache is used only when the name is present, the stored Transform is non-null and
        // forceInit is false. Unity's null comparison treats a destroyed object as null, so such
        // an entry triggers a fresh search.
        if (m_need_nodes_trans_hash.ContainsKey(m_need_node_trans_name) && (Transform)m_need_nodes_trans_hash[m_need_node_trans_name] != null && !forceInit)
        {
            returnTrans = (Transform)m_need_nodes_trans_hash[m_need_node_trans_name];
        }
        else
        {
            returnTrans = TortaDorUITools.GetTrans(m_currentTrans, m_need_node_trans_name);
            // Misses are not cached, so a name that is not found is searched again on every call.
            if (returnTrans != null)
            {
                // Remove then Add replaces a stale or forced entry; Hashtable.Add alone throws on
                // an existing key.
                if (m_need_nodes_trans_hash.ContainsKey(m_need_node_trans_name))
                {
                    m_need_nodes_trans_hash.Remove(m_need_node_trans_name);
                }
                m_need_nodes_trans_hash.Add(m_need_node_trans_name, returnTrans);
            }
        }
        return returnTrans;
    }

    public Transform GetTrans(string m_need_node_trans_name)
    {
       return GetTrans(m_need_node_trans_name, false);
    }
    
    #region 
    /// <summary>
    /// 获取指定父节点下的node过后
    /// </summary>
    public Transform GetTrans(Transform m_parent_trans, string m_need_trans_name)
    {
        // A null parent gives null.
        if (m_parent_trans == null)
        {
            return null;
        }
        Transform tempTrans = null;
        tempTrans = TortaDorUITools.GetTrans(m_parent_trans, m_need_trans_name);
        return tempTrans;
    }
    #endregion
}
