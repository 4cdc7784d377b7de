using UnityEngine;

/// <summary>
/// Weapon unlock window (weapon_unlock_ui_window): shows the skill weapon, or the equipment and
/// slot, set by SetData before it opens.
/// </summary>
public class WeaponUnlockUIWindow : WindowRoot
{
    static int m_skillId;
    static EquipData m_equip;
    static EquipPos m_pos;

    public static void SetData(int skillId)
    {
        m_skillId = skillId;
        m_equip = null;
    }

    public static void SetData(EquipData equip, EquipPos pos)
    {
        m_equip = equip;
        m_pos = pos;
        m_skillId = 0;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetLabel(GetTrans("name"), m_equip != null && m_equip.m_tableData != null ? m_equip.m_tableData.name : m_skillId.ToString());
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb.name == "close_btn")
        {
            InitWindow(false, CLOSE_STATE);
        }
    }
}
