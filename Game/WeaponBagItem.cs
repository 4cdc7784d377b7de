/*
 * Holds one backpack entry whose fields cover several kinds of content (equipment, item, rune,
 * wing sign, magic weapon part, pet equipment), each left null or zero unless filled in. The two
 * filling constructors set only the table data, icon, quality, type and count. WeaponBagItemSelect
 * adds a selection count and a list of identifiers.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

//背包物品(带数量)
public class WeaponBagItem
{
    public int m_quality = 0;                           //物品品质        
    public int m_num = 0;                               //物品数量          
    public int m_type = 0;                              //物品类型         
    public int m_gettime = 0;                           //获取时间
    public int m_openTime = 0;                          //打开时间         
    public string m_icon = "";                          //物品贴图
    public EquipData m_equip = null;                    //物品属性
    /// <summary>
    /// Starts at -1, unlike the other integer fields, which start at 0.
    /// </summary>
    public int m_wingSign_SelectPos = -1;               //印记所在挖孔位置信息
    public int m_wingSign_SelectHoleIndex = 0;          //当前鼠标按下选中的挖孔索引
    public ResItem m_item = null;                       //物品描述 
    public ResAvatar m_avatar = null;                   //形象信息
    public CFuWenSys.CFuWenData m_fuwen = null;         //符文数据
    public CWingSignSysData.CWingSignItem m_wingSignItem = null;     //印记数据
    public ResMagicWeaponPart m_mwPartItem = null;      //法宝数据
    public int m_mwUID = 0;                             //法宝唯一ID
    public ResPetEquip m_petEquip = null;               //宠物装备数据
    public ResPetEquipUpgrade m_petEquipUpgrade = null; //宠物装备打造材料
    public int m_equipPetID = 0;                        //宠物装备关联的宠物ID
    public int m_clientID = 0;                          //装备的唯一ID
    public int m_petEquipExp = 0;                       //宠物装备材料附加经验
    public WeaponBagItem() { }
    /// <summary>
    /// Assumes ed and its m_tableData are non-null; each equipment entry counts as exactly one.
    /// </summary>
    public WeaponBagItem(EquipData ed)
    {
        m_equip = ed;

        ResItem item = ed.m_tableData;

        m_item = ed.m_tableData;
        m_icon = item.icon;
        m_quality = item.quality;
        m_num = 1;
        m_type = item.type;
    }

    public WeaponBagItem(Item item)
    {
        m_item = item.m_resItem;
        m_icon = item.m_resItem.icon;
        m_quality = item.m_resItem.quality;
        // The count is the owned amount, so a stack becomes a single entry carrying that number.
        m_num = item.m_own;
        m_type = item.m_resItem.type;
    }
}//end class

//背包物品(带数量) 选中 
public class WeaponBagItemSelect : WeaponBagItem
{
    private int _selectNum = 0;
    /// <summary>
    /// An entry counts as selected only while the count is positive; setting m_selectNum to 0 or a
    /// negative value deselects it.
    /// </summary>
    public bool m_select { get { return _selectNum > 0; } }
    public int m_selectNum { get { return _selectNum; } set { _selectNum = value; } }

    /// <summary>
    /// Each instance gets its own empty list.
    /// </summary>
    public List<int> m_eqIdentifiers = new List<int>();
}
