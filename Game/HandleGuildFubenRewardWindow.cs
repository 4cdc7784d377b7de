/*
 * Fills a fixed guild chapter panel each time it opens: four reward slots with the same icon, a
 * pass mark, a city background, and text-table strings for the city name and the title. The back
 * button or the background closes it; all other clicks are ignored.
 */
using UnityEngine;

/// <summary>
/// 公会副本章节情况
/// </summary>
public class HandleGuildFubenRewardWindow : WindowRoot
{
    /// <summary>
    /// 初始化界面显示
    /// </summary>
    /// <param name="open">窗口状态:true,打开窗口,false,关闭窗口</param>
    /// <param name="state">窗口打开状态 0,正常打开,1,恢复打开 </param>
    public override void InitWindow(bool open=true, int state =0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// 关闭窗口，注销事件
    /// </summary>
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }


    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_back":
            case "bg_btn":
                {
                    InitWindow(false);
                }
                break;
            default:
                break;
        }
    }

    //初始化界面显示信息
    private void InitWindowDetail()
    {
        // The slots are named reward1 to reward4, so the loop counts from 1 up to and including 4.
        for (int i = 1; i <= 4; i++)  // 设置奖励物品图标
        {
            SetSprite(GetTrans(GetTrans("reward" + i), "ico"), "ico_cardskill1_caoren");
        }
        SetSprite(GetTrans("ico_mark"), "btn_guoguanzhanjiang_pass");
        SetSprite(GetTrans(GetTrans("city"), "bg_city"), "ico_sys_jiumei");
        SetLabel(GetTrans("txt_city_name"), TextData.GetText(400153));// 设置城市名字
        SetLabel(GetTrans(GetTrans("title"), "txt_title"), TextData.GetText(400154));// 设置标题
    }
}
