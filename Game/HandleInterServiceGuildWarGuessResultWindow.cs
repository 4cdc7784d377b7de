/*
 * Shows the player's guild-war guess result in four fixed slots, one per submitted pick in order.
 * The data is read from CGuildWarSys each time the window opens. A missing list is treated as
 * empty, so every slot shows the unguessed label. Each filled slot gets a rank sprite and the
 * guild and zone names. A flag decides whether a jackpot marker is hidden or shown, and which of
 * its children is shown.
 */
using tortador;
using System;
using System.Collections.Generic;
using UnityEngine;
public class HandleInterServiceGuildWarGuessResultWindow : WindowRoot
{
    private List<tortador.GuessInfo> m_guess_info;

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabelVN("bg_title/txt_title", 500154, true, new string[0]);
        SetLabelVN("guess_select/label", 500174, true, new string[0]);
        // Slot labels for the unguessed state are set once here for exactly four slots. This
        // matches the loop count in InitWindowDetial.
        for (int i = 0; i < 4; i++)
        {
            SetLabelVN("guildInPkWarItem_" + i + "/unguessed/label", 500178, true, new string[0]);
        }
        SetLabelVN("guess_result/title", 500177, true, new string[0]);
        SetLabelVN("guess_des/title", 500176, true, new string[0]);
    }

    private void InitData()
    {
        this.m_guess_info = CGuildWarSys.Instance.GetGuessInfo();
        // Swapping null for an empty list lets InitWindowDetial compare indices against Count
        // without a null check.
        if (this.m_guess_info == null)
        {
            this.m_guess_info = new List<tortador.GuessInfo>();
            return;
        }
    }

    private void InitWindowDetial()
    {
        this.InitData();
        Transform slotTrans = null;
        for (int i = 0; i < 4; i++)
        {
            slotTrans = this.GetTrans("guess_select/guildInPkWarItem_" + i);
            // Slots at or past the number of guesses show the unguessed child. With two guesses,
            // slots 0 and 1 are filled and slots 2 and 3 show it.
            base.ShowChild(slotTrans, "unguessed", i >= this.m_guess_info.Count);
            if (i < this.m_guess_info.Count)
            {
                base.SetLabel(this.GetTrans(slotTrans, "label"), this.m_guess_info[i].guildname + "\n" + this.m_guess_info[i].zname);
                // The rank sprite name is zero-padded to two digits: slot index 0 gives
                // "guildnum_01", and index 3 gives "guildnum_04".
                base.SetSprite(this.GetTrans(slotTrans, "rank"), "guildnum_" + string.Format("{0:D2}", i + 1));
                // Flag 0 hides the jackpot marker. Any other flag shows it, and the "yeah" child
                // is shown only when the flag equals 1.
                if (this.m_guess_info[i].flag == 0)
                {
                    base.SetActive(this.GetTrans(slotTrans, "jackpot"), false);
                }
                else
                {
                    base.SetActive(this.GetTrans(slotTrans, "jackpot"), true);
                    base.ShowChild(this.GetTrans(slotTrans, "jackpot"), "yeah", this.m_guess_info[i].flag == 1);
                }
            }
            // Both jackpot texts are set for every slot, filled or not. They are applied only to
            // labels that are currently active.
            base.SetLabelSelfActive(this.GetTrans(slotTrans, "jackpot/yeah"), TextData.GetText(500180));
            base.SetLabelSelfActive(this.GetTrans(slotTrans, "jackpot/ohno"), TextData.GetText(500181));
        }
        base.SetLabel(this.GetTrans("guess_result/rewardtext"), TextData.GetText(190060));
        base.SetLabel(this.GetTrans("guess_des/instruction"), TextData.GetText(190059));
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetial();
            return;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name != null && (name == "closebtn" || name == "SureBtn"))
        {
            this.InitWindow(false, 0);
            return;
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
    }

    private void SetGuessInfo(Transform trans, tortador.GuessInfo info, int rank)
    {
        // The highlight shows bgMine only when the guessed guild id matches the player's own guild
        // id in GuildSys.
        base.ShowChild(this.GetTrans(trans, "highlight_bgs"), "bgMine", info.gid == GuildSys.Instance.m_data.m_guildID);
        base.SetSprite(this.GetTrans(trans, "rank"), "guildnum_" + string.Format("{0:D2}", rank));
        base.SetLabel(this.GetTrans(trans, "label"), info.zid.ToString() + "qu" + info.zname);
        if (info.flag == 0)
        {
            base.SetActive(this.GetTrans(trans, "jackpot"), false);
            return;
        }
        else
        {
            base.SetActive(this.GetTrans(trans, "jackpot"), true);
            base.ShowChild(this.GetTrans(trans, "jackpot"), "yeah", info.flag == 1);
        }
    }

    private void SetGuessInfos()
    {
        Transform trans = this.GetTrans("guess_select");
        for (int i = 0; i < 4; i++)
        {
            // Indexes m_guess_info[0] through [3] directly, so the list must hold at least four
            // entries when this runs.
            this.SetGuessInfo(this.GetTrans(trans, "guildInPkWarItem_" + i), this.m_guess_info[i], i + 1);
        }
    }
}
