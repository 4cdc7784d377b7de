/*
 * Defines the data types for wing signs: a key made of ID and case ID, a sign item that looks up
 * its table rows, a bag entry with a count, and an equip hole. Building a CWingSignItem from an ID
 * fetches its sign row, item row and friend-relation suit rows through the static getters, which
 * read tables from ResourceSys. Bag entries and holes build their own CWingSignItem rather than
 * holding one passed in.
 */
using System.Collections.Generic;
using tortador;
using zenrelin;

public class CWingSignSysData
{
    public enum Signtype
    {
        All = 0,
        WeiGuo = 1,
        ShuGuo = 2,
        WuGuo = 3,
        HaoJie = 4,
        None = 5,
    }

    /// <summary>
    /// Friend (3) is the relation type used to build suit IDs in CalculateFriendSuitList.
    /// </summary>
    public enum WingSignRelationType
    {
        Country = 1,
        Quality = 2,
        Friend = 3,
    }
    
    public class CWingSignKey
    {
        public int m_ID;
        public int m_caseID;
        public CWingSignKey(int id, int caseID = 0)
        {
            m_ID = id;
            m_caseID = caseID;
        }
        /// <summary>
        /// Example: ID 12 with case 3 hashes to 12003; Equals compares both fields, so two separate
        /// key objects with the same pair find the same dictionary entry.
        /// </summary>
        public override int GetHashCode()
        {
            return m_ID * 1000 + m_caseID;
        }
        public bool Equals(CWingSignKey obj)
        {
            return m_ID == obj.m_ID && m_caseID == obj.m_caseID;
        }
        public override bool Equals(object obj)
        {
            if (null == obj)
                return false;
            CWingSignKey key = obj as CWingSignKey;
            if (null == key)
                return false;
            return Equals(key);
        }
    }

    public class CWingSignItem
    {
        public  ResWingSign m_signInfo;
        public  ResItem m_itemInfo;

        public CWingSignKey m_key;
        /// <summary>
        /// With the parameterless constructor the item has level 1, no hole or wing position (-1),
        /// and a null key and null table rows.
        /// </summary>
        public int m_level = 1;
        public bool m_isCanCompose = false;
        public int m_wingAdv = -1;
        public int m_holeIndex = -1;
        public int m_bagChangeSeq = -1;
        public List<ResWingSignSuit> m_friendSuitList = new List<ResWingSignSuit>();

        public CWingSignItem()
        {
        }

        public CWingSignItem(int ID, int caseID, int level, int holeIndex = -1)
        {
            m_key = new CWingSignKey(ID, caseID);
            m_signInfo = GetResWingSign(ID);
            m_itemInfo = GetResItem(ID);
            // If the sign row comes back null, the friend suit list is empty.
            m_friendSuitList = CalculateFriendSuitList(m_signInfo);
            m_level = level;
            m_holeIndex = holeIndex;
        }

        protected List<ResWingSignSuit> CalculateFriendSuitList(ResWingSign signInfo)
        {
            List<ResWingSignSuit> list = new List<ResWingSignSuit>();
            if (null != signInfo)
            {
                ResWingSignSuit s = null;
                for (int i = 0; i < signInfo.relation.Count; i++)
                {
                    // Each relation entry is paired with the Friend type to form a suit ID, and
                    // entries whose suit row is missing are skipped.
                    s = GetResWingSignSuit(new ResWingSignSuitID((int)WingSignRelationType.Friend, signInfo.relation[i]));
                    if (null != s)
                    {
                        list.Add(s);
                    }
                }
            }
            return list;
        }
    }

    public class CWingSignBagItem
    {
        public CWingSignItem m_sign;
        public int m_num;
        /// <summary>
        /// Defaults to a count of 1 and no hole.
        /// </summary>
        public CWingSignBagItem(int ID, int caseID, int level, int holeIndex = -1, int num = 1)
        {
            m_sign = new CWingSignItem(ID, caseID, level, holeIndex);
            m_num = num;
        }
    }

    public class CWingSignHole
    {
        public int m_holeIndex;
        public int m_pos;
        public CWingSignItem m_equipedSign;
        public CWingSignHole(int pos, int holeIndex, CWingSignItem signItem = null)
        {
            m_pos = pos;
            m_holeIndex = holeIndex;

            if (null != signItem)
            {
                // Copies the ID, case and level into a new item tagged with this hole's index, so
                // table rows are looked up again; the position goes into m_wingAdv, the compose
                // flag is copied, and m_bagChangeSeq keeps -1.
                m_equipedSign = new CWingSignItem(signItem.m_key.m_ID, signItem.m_key.m_caseID, signItem.m_level, holeIndex);
                m_equipedSign.m_wingAdv = pos;
                m_equipedSign.m_isCanCompose = signItem.m_isCanCompose;
            }
            else
            {
                m_equipedSign = null;
            }

        }
    }

#region ResGetter
    public static ResWingSign GetResWingSign(int ID)
    {
        // The as casts give null when the entry is not of the expected row type.
        ResWingSign res = ResourceSys.Instance.GetEntry<ResWingSignList>(ID) as ResWingSign;
        return res;
    }

    public static ResWingSignSuit GetResWingSignSuit(ResWingSignSuitID ID)
    {
        ResWingSignSuit res = ResourceSys.Instance.GetEntry<ResWingSignSuitList>(ID) as ResWingSignSuit;
        return res;
    }

    public static ResItem GetResItem(int ID)
    {
        ResItem res = ResourceSys.Instance.GetEntry<ResItemsList>(ID) as ResItem;
        return res;
    }

#endregion

}
