using UnityEngine;

/// <summary>
/// Weapon strengthening window (StrongWeapon_ui_window); its open state is a StrongState.
/// </summary>
public class StrongWeaponWindow : WindowRoot
{
    public enum StrongState
    {
        Strong_Get_One,
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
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
