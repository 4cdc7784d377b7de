/*
 * Shows the outcome of the player's own escort and lets the player collect its reward.
 * InitWindowDetail fills the base view with InitBaseWindow from YunBiaoSys data, then shows the
 * horse name, a scrolling record list and a record count. The scroll view is created once, and its
 * rows are filled on demand by a callback reading CurYaYunEscortList. The start button calls
 * GetReward. Its reply opens the completion window with the rewards, clears the escort state and
 * closes this window.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class YunBiaoResultWindow : YunBiaoBaseWindow
{
    /// <summary>
    /// Created on the first open and reused afterwards; later opens only reset its item callback
    /// and count.
    /// </summary>
    private TortaDorLimitScrollView m_RecordsScrollView;
    private GameObject m_itemObj;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Row prefab used by the records scroll view.
        m_itemObj = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "yayunRecord2");
    }

    void InitWindowDetail()
    {
        ResEscort escortHorse = YunBiaoSys.Instance.EscortHorse;
        // Without an escort horse the window shows a tip and closes itself at once.
        if (escortHorse == null)
        {
            WindowRoot.ShowTips("");
            InitWindow(false, 0);
            return;
        }

        List<GuildEscortRecord> records = YunBiaoSys.Instance.CurYaYunEscortList;
        InitBaseWindow(escortHorse, records, YunBiaoSys.Instance.EscortHorseId);
        ResItem horseRes = YunBiaoSys.Instance.GetHorseItem(YunBiaoSys.Instance.EscortHorseId);
        SetLabel(GetTrans(GetTrans("Info"), "name"), GetqulityColor(horseRes.quality) + horseRes.name);
        RefreshLeftTime();

        if (m_RecordsScrollView == null)
        {
            m_RecordsScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("records_scrollview").gameObject);
            m_RecordsScrollView.Init(GetTrans("records_scrollview"), m_itemObj, null, null, null, new Vector2(300, 74), new Vector2(1, 5), LimitScrollViewDirection.SVD_Vertical, false);
        }

        m_RecordsScrollView.SetInitItemCall(delegate(Transform trans, int index)
        {
            // A row whose index is past the current list keeps its previous label.
            if (index < YunBiaoSys.Instance.CurYaYunEscortList.Count)
            {
                GuildEscortRecord record = YunBiaoSys.Instance.CurYaYunEscortList[index];

                int textId = record.textID;
                // Each record carries its own text id, filled with the guild name and the opponent
                // name.
                string text = TextData.GetText(textId, new string[] { record.guildName, record.oppName });
                SetLabel(GetTrans(trans, "label"), text);
            }
        });

        m_RecordsScrollView.InitItemCount(YunBiaoSys.Instance.CurYaYunEscortList.Count);
        // An empty list shows a single text. Otherwise the count follows a colon, so five records
        // end in ":5".
        if (YunBiaoSys.Instance.CurYaYunEscortList.Count == 0)
        {
            SetLabel(GetTrans("grabed_times"), TextData.GetText(100955));
        }
        else
        {
            SetLabel(GetTrans("grabed_times"), TextData.GetText(100969) + ":" + YunBiaoSys.Instance.CurYaYunEscortList.Count);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        string name = gb.name;
        if (name != null)
        {
            // closebtn closes, startbtn falls through to GetReward, and any other name returns.
            if (!(name == "closebtn"))
            {
                if (!(name == "startbtn"))
                {
                    return;
                }
            }
            else
            {
                InitWindow(false, 0);
                return;
            }
            GetReward();
        }
    }

    private void GetReward()
    {
        CSPackageBody body = new CSPackageBody();
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_ESCORT_GET_REWARD, body, delegate(SCPackage msg)
        {
            // A reply without the reward body shows a tip, and the escort state and this window
            // stay as they are.
            if (msg.body.guildEscortGetrewardRsp == null)
            {
                WindowRoot.ShowTips("");
                return;
            }
            // Normal items and then extra items are merged into one list for the completion
            // window.
            List<RewardItem> rewardItemList = new List<RewardItem>();
            RewardItem rewardItem = null;
            for (int i = 0; i < msg.body.guildEscortGetrewardRsp.items.Count; i++)
            {
                rewardItem = new RewardItem(msg.body.guildEscortGetrewardRsp.items[i].id, msg.body.guildEscortGetrewardRsp.items[i].num);
                rewardItemList.Add(rewardItem);
            }
            for (int i = 0; i < msg.body.guildEscortGetrewardRsp.extraitems.Count; i++)
            {
                rewardItem = new RewardItem(msg.body.guildEscortGetrewardRsp.extraitems[i].id, msg.body.guildEscortGetrewardRsp.extraitems[i].num);
                rewardItemList.Add(rewardItem);
            }
            // Clears the result window's stored callback before the completion window opens with
            // the new reward data.
            HandleTaskResultWindow.m_cbk = null;
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardItemList));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");

            // The escort data is cleared only after the completion window is opened. The reward
            // event then fires, and this window closes.
            YunBiaoSys.Instance.ClearYunBiao();
            EventSys.Instance.AddEvent(EEventType.YunBiao_GetReward, 2, null);
            InitWindow(false, 0);

        }, null, true, false, true);
    }
}
