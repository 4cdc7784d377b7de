/*
 * Holds one fish entry's display data: a name, a quality number, an icon name and a description.
 */
using UnityEngine;

public class CFishItem
{
    public string m_name = "";
    public int m_quility = 1;
    public string m_icon = "";
    public string m_desc = "";
    public CFishItem(string name, int quility, string icon, string desc)
    {
        m_name = name;
        m_quility = quility;
        m_icon = icon;
        m_desc = desc;
    }

}
