/*
 * Lets the player pick up to four guild-war finalists in order as a guess and submit them to the
 * server. Finalists are read from CGuildWarSys into a vertical scroll view whose item callback
 * renders each row. A click on a row appends it to m_guessed_list, and the row shows its pick
 * order as a rank sprite. m_guessed_list is the shared state behind tagging, undo, the guess
 * button's text and the request payload. A successful reply closes this window, opens the result
 * window and raises an event.
 */
using tortador;
using System;
using System.Collections.Generic;
using UnityEngine;
public class HandleInterServiceGuildWarGuessWindow : WindowRoot
{
    /// <summary>
    /// Pairs a picked finalist with the row transform that shows its rank tag, so undo and clear
    /// can untag the right row.
    /// </summary>
    private class GuessItem
    {
        public Transform m_trans;
        public GWarDuelFinalistItem m_guild_info;
    }
    /// <summary>
    /// Row size handed to the scroll view when it is built.
    /// </summary>
    private Vector2 m_scale = new Vector2(200f, 80f);
    private TortaDorScollView m_pickedGuildScrollView;
    private GameObject m_pickedGuildGB;
    private List<tortador.GWarDuelFinalistItem> m_guild_list = new List<tortador.GWarDuelFinalistItem>();
    private List<HandleInterServiceGuildWarGuessWindow.GuessItem> m_guessed_list = new List<HandleInterServiceGuildWarGuessWindow.GuessItem>();

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            this.InitWindowDetial();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.m_pickedGuildGB = this.GetTrans("item_root/guildInPkWarItem").gameObject;
        base.SetLabelVN("bg_title/txt_title", 500174, true, new string[0]);
        base.SetLabelVN("GuessbackBtn/Label1", 500175, true, new string[0]);
    }

    private void InitData()
    {
        if (CGuildWarSys.Instance.m_cityWarFinalList != null)
        {
            this.m_guild_list = CGuildWarSys.Instance.m_cityWarFinalList.finalist;
        }
    }

    private void InitWindowDetial()
    {
        this.InitData();
        // The scroll view is built only on the first open. Later opens reuse it and only reset the
        // item count to the current finalist list.
        if (this.m_pickedGuildScrollView == null)
        {
            this.m_pickedGuildScrollView = new TortaDorScollView(this.GetTrans("picked_guild_scroll_view"), this.m_pickedGuildGB, this.m_scale, ScrollViewDirection.SVD_Vertical, 4, new ItemShowCallBack(this.SetPickGuildLabel), null, false, 0);
            this.m_pickedGuildScrollView.m_hasShowd = false;
        }
        this.m_pickedGuildScrollView.GetScrollView(this.m_guild_list.Count, true, 0);
        this.RefreshGuessBtn();
    }

    private void SetPickGuildLabel(Transform trans, int key_index, int index)
    {
        // Each row is renamed with its list index. DoGuessTag reads the index back from this name,
        // and HandleWidgetClick recognises rows by the same prefix.
        trans.name = "guildInPkWaritem_" + index;
        base.SetActive(trans, true);
        base.SetActive(this.GetTrans(trans, "rank"), false);
        // The label is numbered from 1, for example "1.Name", then a newline and the zone name.
        int rowNumber = index + 1;
        if (this.m_guild_list[index].gid == GuildSys.Instance.m_data.m_guildID)
        {
            base.SetActive(this.GetTrans(trans, "bgNormal"), false);
            base.SetActive(this.GetTrans(trans, "bgMine"), true);
        }
        else
        {
            base.SetActive(this.GetTrans(trans, "bgNormal"), true);
            base.SetActive(this.GetTrans(trans, "bgMine"), false);
        }
        base.SetLabel(this.GetTrans(trans, "label"), string.Concat(new object[]
        {
            rowNumber,
            ".",
            this.m_guild_list[index].name,
            "\n",
            this.m_guild_list[index].zname
        }));
        // Rows that are already picked get their rank tag back when the callback renders them
        // again.
        int taggedRank = this.GetTaggedRank(this.m_guild_list[index].gid);
        if (taggedRank > 0)
        {
            this.TagGuildItem(trans, taggedRank);
        }
    }

    private bool CheckIfAllPicked()
    {
        // Picking is done after four picks, or sooner when there are fewer finalists. With three
        // finalists, three picks are enough.
        return this.m_guessed_list.Count >= 4 || this.m_guessed_list.Count >= this.m_guild_list.Count;
    }

    private void RefreshGuessBtn()
    {
        Transform trans = this.GetTrans("GuessguildBtn");
        if (this.CheckIfAllPicked())
        {
            base.ShowChild(trans, "guess_btn", true);
            this.SetLabel(this.GetTrans("GuessguildBtn/guess_btn/Label3"), ConstantsData.GetValue(800829).ToString());
            return;
        }
        // Before picking is complete, the tip text is given the number of the next pick. With two
        // picks made, it is given 3.
        base.ShowChild(trans, "tip_btn", true);
        this.SetLabel(this.GetTrans("GuessguildBtn/tip_btn/Label1"), TextData.GetText(190058, new string[]
        {
            (this.m_guessed_list.Count + 1).ToString()
        }));
    }

    private void TagGuildItem(Transform trans, int tag_rank)
    {
        Transform rankTrans = this.GetTrans(trans, "rank");
        base.SetActive(rankTrans, true);
        base.SetSprite(rankTrans, "guildnum_" + string.Format("{0:D2}", tag_rank));
    }

    private void UntagGuildItem(Transform trans, int tag_rank)
    {
        base.SetActive(this.GetTrans(trans, "rank"), false);
    }

    /// <summary>
    /// Returns a guild's 1-based position in the pick order, or 0 if it has not been picked.
    /// </summary>
    private int GetTaggedRank(int gid)
    {
        for (int i = 0; i < this.m_guessed_list.Count; i++)
        {
            if (this.m_guessed_list[i].m_guild_info.gid == gid)
            {
                return i + 1;
            }
        }
        return 0;
    }

    private void DoGuessTag(Transform trans)
    {
        // Further clicks are ignored once picking is complete.
        if (this.m_guessed_list.Count >= 4 || this.m_guessed_list.Count >= this.m_guild_list.Count)
        {
            return;
        }
        // The row index comes from the name set in SetPickGuildLabel: "guildInPkWaritem_3" splits
        // on '_' into "3".
        int guildIndex = int.Parse(trans.name.Split(new char[]
        {
            '_'
        })[1]);
        // A guild that is already picked is not added a second time.
        if (this.GetTaggedRank(this.m_guild_list[guildIndex].gid) > 0)
        {
            return;
        }
        // The tag number is the list count before the add, plus one, so picks are numbered 1, 2,
        // 3, 4 in click order.
        this.TagGuildItem(trans, this.m_guessed_list.Count + 1);
        List<HandleInterServiceGuildWarGuessWindow.GuessItem> guessedList = this.m_guessed_list;
        HandleInterServiceGuildWarGuessWindow.GuessItem guessItem = new HandleInterServiceGuildWarGuessWindow.GuessItem();
        guessItem.m_guild_info = this.m_guild_list[guildIndex];
        guessItem.m_trans = trans;
        guessedList.Add(guessItem);
        this.RefreshGuessBtn();
    }

    private void UndoGuessTag()
    {
        // Undo does nothing when no guild is picked.
        if (this.m_guessed_list.Count <= 0)
        {
            return;
        }
        // Only the most recent pick is removed, so the remaining tags stay numbered 1 to n in
        // order.
        this.UntagGuildItem(this.m_guessed_list[this.m_guessed_list.Count - 1].m_trans, this.m_guessed_list.Count);
        this.m_guessed_list.Remove(this.m_guessed_list[this.m_guessed_list.Count - 1]);
        this.RefreshGuessBtn();
    }

    private void ClearGuessTag()
    {
        for (int i = 0; i < this.m_guessed_list.Count; i++)
        {
            this.UntagGuildItem(this.m_guessed_list[i].m_trans, i + 1);
        }
        this.m_guessed_list.Clear();
        this.RefreshGuessBtn();
    }

    private void SendGuess()
    {
        tortador.CSPackageBody cSPackageBody = new tortador.CSPackageBody();
        cSPackageBody.pvpgwarGuessAskReq = new tortador.CSPvpGWarGuessAsk();
        tortador.GWarDuelFinalistItem guild_info = null;
        // Guesses are sent in pick order, so the list position carries the guessed rank.
        for (int i = 0; i < this.m_guessed_list.Count; i++)
        {
            guild_info = this.m_guessed_list[i].m_guild_info;
            cSPackageBody.pvpgwarGuessAskReq.info.Add(new tortador.GuessInfo
            {
                gid = guild_info.gid,
                guildname = guild_info.name,
                zname = guild_info.zname,
                zid = guild_info.zid
            });
        }
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_PVP_GWAR_GUESS_ASK, cSPackageBody, delegate(SCPackage msg)
        {
            // On the server's reply this window closes, the result window opens, and
            // GuildWar_DisableGuessBtn is raised so the guess button elsewhere is disabled.
            this.InitWindow(false, 0);
            CGuildWarSys.Instance.OpenGuildGuessResultWindow();
            EventSys.Instance.AddEvent(EEventType.GuildWar_DisableGuessBtn, null, null);
        }, null, true, false, true);
    }

    private void DealGuessBtn()
    {
        // Once the guild war has started, submitting is refused with a tip, even if picking is
        // complete.
        if (CGuildWarSys.Instance.CheckISGWStarted())
        {
            WindowRoot.ShowTips(TextData.GetText(190075));
            return;
        }
        if (this.CheckIfAllPicked())
        {
            this.SendGuess();
            return;
        }
        // With picking incomplete, the tip is given the next pick number, just like the button
        // text.
        WindowRoot.ShowTips(TextData.GetText(190061, new string[]
        {
            (this.m_guessed_list.Count + 1).ToString()
        }));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        // A row click is handled here and then still goes through the name checks below. A row
        // name matches none of them, so nothing more happens.
        if (name.Contains("guildInPkWaritem_"))
        {
            this.DoGuessTag(gb.transform);
        }
        string text = name;
        if (text != null)
        {
            // closebtn hides the window, GuessguildBtn falls through to DealGuessBtn, and
            // GuessbackBtn undoes the last pick.
            if (!(text == "closebtn"))
            {
                if (!(text == "GuessguildBtn"))
                {
                    if (text == "GuessbackBtn")
                    {
                        this.UndoGuessTag();
                        return;
                    }
                    return;
                }
            }
            else
            {
                this.InitWindow(false, 0);
                return;
            }
            this.DealGuessBtn();
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (this.m_pickedGuildScrollView != null)
        {
            // The drag setting is also passed to the picked-guild scroll view, which exists only
            // after the first open.
            this.m_pickedGuildScrollView.SetCanDrag(canDrag);
        }
    }
}
