using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// What the tooltip window (HandleToolTipsWindow) shows: the kind of tip and its object, with the
/// extra data some kinds carry.
/// </summary>
public class CToolTipsItem
{
    public TipsEnum m_itemTips;
    public object m_ob;
    public string m_name;
    public string m_icon;
    public int m_level;
    public int m_quility;
    public int m_petID;
    public ResEquipSuitBuffID m_epSuitBuffID;
    public Transform m_showTrans;
    public TortaDorScollView m_scrollView;
    public TortaDorLimitScrollView m_limitScrollview;
    public CFuWenInfoItem m_fuwenItemInfo;
    public WingInfo m_wingInfo;
    public CWingSignInfoItem m_wingSignItemInfo;
    public UpgradeMsg m_petEquipUpgrade;
}
