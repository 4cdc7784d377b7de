/*
 * Minimal window that sets up its camera with a second argument of false and defers to WindowRoot
 * on open and close. It fills no content when opened and closes itself when "bgBtn" is clicked.
 */
using tortador;
using zenrelin;
using UnityEngine;

public class LevelUpAttarckWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open == true)
        {
            InitWindowDetail();
        }
    }

    private void InitWindowDetail()
    {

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
        string name = gb.transform.name;
        switch (name)
        {
            // Only the background button is handled; any other name reaches default and does
            // nothing here.
            case "bgBtn":
                {
                    InitWindow(false);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
}
