/*
 * A window that opens with the camera set up and closes on back_btn. Its InitWindowDetail has an
 * empty body, so opening adds nothing beyond the base setup.
 */
using UnityEngine;

public class HandleConstellationSecondWindow : WindowRoot
{
    public override void InitWindow(bool open=true, int state=0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        // Matches the clicked object's own name.
        switch (gb.name)
        {
            case "back_btn":
                InitWindow(false);
                break;
            default:
                break;
        }
    }

    void InitWindowDetail()
    {

    }
}
