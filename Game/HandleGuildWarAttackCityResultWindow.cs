/*
 * Shows the guild-war city attack result once the fight ends: the window chooses a victory or
 * defeat panel from the guild's city rank and fills in the fight time and the guild's damage.
 * InitWindow stores the open flag and, when opening, fills the panels from CGuildWarSys through
 * InitWindowDetail. A refresh event handler is registered once in CreateWindow and rewrites the
 * time and damage labels, but only while the window is open. The OK button sends the player back
 * to the wait area, requests the personal rank and closes the window.
 */
using UnityEngine;
using ProtoBuf;
using zenrelin;
using LitJson;

public class HandleGuildWarAttackCityResultWindow : WindowRoot
{
    private int m_sta;
    /// <summary>
    /// Set after base.InitWindow on every open and close. The event handler registered in
    /// CreateWindow reads it, so a closed window ignores refresh events.
    /// </summary>
    private bool m_open = false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        m_sta = state;
        InitCamera(open);
        base.InitWindow(open, state);

        m_open = open;
        if (open == true)
        {
            this.InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        
        // CreateWindow runs when the window is built, so this handler is registered once and stays
        // for the window's lifetime. That is why it checks m_open rather than being removed on
        // close.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime,
            (id, data, data2) =>
            {
                if (m_open == true)
                {
                    // The kill time is truncated to whole seconds and then split. For example, 125
                    // gives minute 2 and second 5.
                    int killBossUseTime = (int)CGuildWarSys.Instance.GetKillBossUseTime();

                    int minute = killBossUseTime / 60;
                    int second = killBossUseTime % 60;

                    this.SetLabel(this.GetTrans("txt_fighttime"), TextData.GetText(160090, minute.ToString(), second.ToString()));

                    // For these regions, when the language is EN, TH or TR, the localized label
                    // just set is replaced with a compact form. With the values above it reads "2m
                    // 5s".
                    if (LocalSys.Instance.IsSMT() || LocalSys.Instance.Is_OverSea_EU_AM() || LocalSys.Instance.IsArab || LocalSys.Instance.IsHuaWeiOverSea())
                    {
                        LangEnum curLang = MultilingualSys.Instance.GetLang();
                        
                        if (curLang == LangEnum.EN || curLang == LangEnum.TH || curLang == LangEnum.TR)
                        {
                            this.SetLabel(this.GetTrans("txt_fighttime"), minute + "m " + second + "s");
                        }
                    }

                    this.SetLabel(this.GetTrans("txt_harm"), "[06ff00]" + CGuildWarSys.Instance.GetOwnGuildDamage());
                }
            });

        this.SetLabelVN("content/rank/title",500140,true);
        this.SetLabelVN("content/fighttime/txt",500141,true);
        this.SetLabelVN("content/harm/txt",510011,true);
        this.SetLabelVN("content/txt_tips",510012,true);
        

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by the base check stop here, before base handling or the OK action.
        if (!base.CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            case "btn_ok":
                {
                    this.OnClickExitBtn();
                    break;
                }
        }

    }

    private void OnClickExitBtn()
    {
        // The order is fixed: return to the wait area, request the personal rank with argument 1,
        // then close the window with state 0.
        GameRoot.GetGameSystem<CGuildWarSys>().ReturnToWaitArea();

        GameRoot.GetGameSystem<CGuildWarSys>().JustShowCityWarPersonRankReq(1);

        this.InitWindow(false, 0);
    }

    private void InitWindowDetail(int state)
    {

        // Both panels and the effect are hidden first because the window object is reused. After
        // the branches below, exactly one of victory or defeat is active.
        this.SetActive(this.GetTrans("victory"), false);
        this.SetActive(this.GetTrans("defeat"), false);


        // -1 takes the defeat branch with its own rank text. Ranks 1 to 16 count as victory and
        // turn the effect on. Any other value, such as 0 or 17, also shows defeat, but the rank
        // number is still printed.
        int cityRank = CGuildWarSys.Instance.GetCityRankByGid(GuildSys.Instance.GetSelfGuildID());

        this.SetActive(this.GetTrans("fx_shengli_yanhua"), false);

        //失败
        if (cityRank == -1)
        {
            this.SetActive(this.GetTrans("defeat"), true);

            this.SetLabel(this.GetTrans("txt_content"), TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190038 : 160052));

            this.SetLabel(this.GetTrans("txt_rank"), TextData.GetText(160098));
        }
        else if (cityRank > 0 && cityRank <= 16)                 //胜利
        {
            this.SetActive(this.GetTrans("victory"), true);

            this.SetLabel(this.GetTrans("txt_content"), TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190037 : 160051));

            this.SetLabel(this.GetTrans("txt_rank"), TextData.GetText(160091, cityRank.ToString()));

            this.SetActive(this.GetTrans("fx_shengli_yanhua"), true);
       
        }
        else//失败
        {
            this.SetActive(this.GetTrans("defeat"), true);

            this.SetLabel(this.GetTrans("txt_content"), TextData.GetText(CGuildWarSys.Instance.GetIsISGuildWar() ? 190038 : 160052));

            this.SetLabel(this.GetTrans("txt_rank"), TextData.GetText(160091,cityRank.ToString()));
        }

        // This repeats the time and damage fill from the refresh handler, so the labels are
        // correct when the window opens, before any refresh event arrives.
        int killBossUseTime = (int)CGuildWarSys.Instance.GetKillBossUseTime();

        int minute = killBossUseTime / 60;
        int second = killBossUseTime % 60;

        this.SetLabel(this.GetTrans("txt_fighttime"), TextData.GetText(160090, minute.ToString(), second.ToString()));

        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.Is_OverSea_EU_AM() || LocalSys.Instance.IsArab || LocalSys.Instance.IsHuaWeiOverSea())
        {
            LangEnum curLang = MultilingualSys.Instance.GetLang();

            if (curLang == LangEnum.EN || curLang == LangEnum.TH || curLang == LangEnum.TR)
            {
                this.SetLabel(this.GetTrans("txt_fighttime"), minute + "m " + second + "s");
            }
        }

        this.SetLabel(this.GetTrans("txt_harm"), "[06ff00]" + CGuildWarSys.Instance.GetOwnGuildDamage());
    }
}
