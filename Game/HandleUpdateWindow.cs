using UnityEngine;

/// <summary>
/// Update and unpack progress: a bar ("progress") and a line of text ("txt_tips").
/// </summary>
public class HandleUpdateWindow : WindowRoot
{
    public static HandleUpdateWindow Instance;

    protected override void CreateWindow()
    {
        base.CreateWindow();
        Instance = this;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
    }

    public void SetProgress(float progress)
    {
        SetSlider(GetTrans("progress"), progress);
    }

    public void SetText(string text)
    {
        SetLabel(GetTrans("txt_tips"), text);
    }

    public void ShowUI(bool show)
    {
        SetActive(GetTrans("root"), show);
    }

    /// <summary>
    /// Sets the window's fixed texts again in the language just chosen.
    /// </summary>
    public static void LoadLoadingJson()
    {
        if (Instance != null)
        {
            Instance.SetText(UpdateSys.GetUpdateTxt(0));
        }
    }
}
