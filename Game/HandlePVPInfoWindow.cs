/*
 * Shows an opposing player's PVP details in a window that extends TopBarRoot. Opening the window
 * reads the enemy record from UITempDataPool and stores the equipment suit buff ID for that
 * player. It then sets the section titles by state and points the window camera at the Enemy layer
 * only. Closing the window drops the record. A separate step can turn the enemy's rune list into
 * m_holeMap and its equipment into m_equipDataList, and SetWeaponInfo reads m_holeMap to build its
 * tooltips.
 */
#region Using Directives

using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;

#endregion

public class HandlePVPInfoWindow : TopBarRoot 
{
    private Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();
    private List<int> m_equipedPosMap = new List<int>();
    private Dictionary<int, EquipData> m_equipDataList = new Dictionary<int, EquipData>();
    /// <summary>
    /// Maps a prefab slot index to an equipment set value; GetEmptyFlagIndex does the reverse
    /// lookup.
    /// </summary>
    private int[] dic_prefabIndex_to_equipSet = new int[]
    {
        21,
        22,
        23, 
        24,
        25,
        26,
    };

    private PVPSys.EnemyInfo m_data = null;
    private int m_state;
    public static long m_id = 0;

    #region Fuwen
    private void InitFuWenHoleDic()
    {
        m_equipedPosMap.Clear();
        m_equipDataList.Clear();

        CFuWenSys.InitHoleMap(m_holeMap);
        // With no rune info this returns before the equipment loop, so m_equipDataList also stays
        // empty.
        if (m_data.data.fuwenInfo == null)
        {
            return;
        }
        for (int i = 0; i < m_data.data.fuwenInfo.Count; i++)
        {
            tortador.fuwenPosInfo fuwenPosInfo = m_data.data.fuwenInfo[i];
            // A position can hold several runes, so the position is added to m_equipedPosMap only
            // the first time it is seen.
            CFuWenSys.AddItemToHoleMap(m_holeMap, fuwenPosInfo.pos, fuwenPosInfo.index, fuwenPosInfo.fuwen_id, fuwenPosInfo.level, fuwenPosInfo.exp, fuwenPosInfo.case_id);
            if (!m_equipedPosMap.Contains(fuwenPosInfo.pos))
            {
                m_equipedPosMap.Add(fuwenPosInfo.pos);
            }
        }

        List<tortador.Equip> new_equips = m_data.data.new_equips;
        for (int i = 0; i < new_equips.Count; i++)
        {
            EquipData equipData = new EquipData(new_equips[i].equip_id, 0, new_equips[i].strength_level);
            // When several equipment entries share a position, the first one is kept and later
            // ones are skipped.
            if (!m_equipDataList.ContainsKey((int)new_equips[i].pos))
            {
                m_equipDataList.Add((int)new_equips[i].pos, equipData);
            }
        }
    }
    #endregion

    #region Window Interface
    public override void InitWindow( bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            m_state = state;
            // The cast assumes the pool holds a PVPSys.EnemyInfo for this key, and m_data.data is
            // read on the next lines without a null check.
            m_data = (PVPSys.EnemyInfo)UITempDataPool.GetData(EnumUITempData.ETD_PvpInfo);

            {
                zenrelin.ResEquipSuitBuff resEquipSuitBuffItem = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(
                    m_data.data);
                m_curEquipSuitBuffID = resEquipSuitBuffItem.ID;
            }

            InitWindowDetail();
        }
        else
        {
            ClearWindowDetail();
        }
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects never reach the base handler.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
    }
    #endregion

    #region Window Detail
    void ClearWindowDetail()
    {
        m_data = null;
    }

    /// <summary>
    /// Builds display data for a weapon ID at strength 0 and fills the slot under parent with its
    /// tooltip, icon, quality frame and strength label, then returns the data.
    /// </summary>
    EquipData SetWeaponInfo(int weapon_id, Transform parent)
    {
        EquipData equipdata = new EquipData(weapon_id, 0, 0);
        if (equipdata == null)
        {
            CDebug.LogError(string.Format("[PVP INFO WINDOW] id {0}在weapon.xls表里不存在!", weapon_id));
            SetActive(GetTrans(parent, "ink"), false);
            SetSprite(GetTrans(parent, "equ_icon"), "");
            SetSprite(GetTrans(parent, "frame"), "");
            SetActive(GetTrans(parent, "strong_lv_root"), false);
        }
        else
        {
            // The rune tooltip items come from m_holeMap at this equipment's position, so the
            // holes must already be built for them to appear.
            InitToolTipsEquip(parent, equipdata, CFuWenSys.GetToolTipsFuWenItem((EquipPos)equipdata.m_pos, equipdata, m_holeMap), equipdata == null, null);

            SetActive(GetTrans(parent, "ink"), true);
            SetSprite(GetTrans(parent, "equ_icon"), equipdata.m_tableData.icon);
            SetQulity(GetTrans(parent, "frame"), equipdata.m_tableData.quality);

            // At strength 0 the label root is hidden; otherwise the label reads "+" and the level,
            // so level 3 shows "+3".
            SetActive(GetTrans(parent, "strong_lv_root"), !(equipdata.m_strengthLv == 0));
            if (equipdata.m_strengthLv != 0)
            {
                SetLabel(GetTrans(parent, "strong_lv"), TortaDorTools.AssembleStr("+",equipdata.m_strengthLv));
            }
            return equipdata;
        }
        return null;
    }

    void RefreshData()
    {
    }

    /// <summary>
    /// Returns the slot index whose set value equals set, e.g. 23 gives 2; a value not in the table
    /// gives -1.
    /// </summary>
    int GetEmptyFlagIndex(int set)
    {
        for (int i = 0; i < dic_prefabIndex_to_equipSet.Length; i++)
        {
            if (set == dic_prefabIndex_to_equipSet[i])
            {
                return i;
            }
        }
        return -1;
    }
    #endregion


    private void SetStaticData()
    {
        SetLabel(GetTrans(GetTrans("equ_6"), "name"), TextData.GetText(1764));
        SetLabel(GetTrans(GetTrans("equ_7"), "name"), TextData.GetText(1765));
    }

    private void InitWindowDetail()
    {
        SetStaticData();

        if (m_data != null)
        {
            RefreshData();
            // State 0 uses one pair of title texts; any other state uses the PVP texts.
            if (m_state == 0)
            {
                SetLabel(GetTrans("fujiang_tittle"), TextData.GetText(3148));
                SetLabel(GetTrans("weapon_tittle"), TextData.GetText(1712));
            }
            else
            {
                SetLabel(GetTrans("fujiang_tittle"), TextData.GetText((int)EnumText.ET_PVPFujiang));
                SetLabel(GetTrans("weapon_tittle"), TextData.GetText((int)EnumText.ET_PVPWeapon));
            }
        }

        Transform cam = GetTrans("Camera");
        Camera NguiCamera = cam.GetComponent<Camera>();
        int EnemyLayer = LayerMask.NameToLayer("Enemy");
        // Places this camera one depth below the window camera depth and renders only the Enemy
        // layer, moving the camera object onto that layer too.
        TortaDorTools.SetCameraDepth(NguiCamera, m_cameraStruct.m_depth - 1);
        NguiCamera.cullingMask = 1 << EnemyLayer;
        NGUITools.SetLayer(cam.gameObject, EnemyLayer);

        InitTopBar();

        SetActive(GetTrans("helpBtn"), false);
    }
}
