using System.Collections.Generic;

/// <summary>
/// One pop-up activity: its picture name, order, skip flag, the system or activity it leads to
/// and the products sold in it.
/// </summary>
public class ActivityPopItem
{
    public class ProductInfo
    {
        public int m_productId;
        public int m_rmbNum;
        public string m_pic = "";
        public string m_addr = "";
        public bool m_isBuyed;
        public Dictionary<int, int> m_items = new Dictionary<int, int>();
    }

    public int m_id;
    public int m_rank;
    public string m_name;
    public bool m_skip;
    public int m_sysID;
    public int m_actID;
    public string text = "";
    public List<ProductInfo> m_products = new List<ProductInfo>();

    public ActivityPopItem(int id, int rank, string name, bool skip, int sysID, int actID)
    {
        m_id = id;
        m_rank = rank;
        m_name = name;
        m_skip = skip;
        m_sysID = sysID;
        m_actID = actID;
    }

    public void AddProductInfo(ProductInfo info)
    {
        m_products.Add(info);
    }
}
