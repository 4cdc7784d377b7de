/*
 * Lists the team-dungeon friends supplied by CTeamFuBenSys as cards that can be inspected or sent
 * a team invite, with an invite cooldown for each friend. RefreshFriends fills the scroll view and
 * names each card InviteFriendItem plus its index. The click handler parses that suffix back into
 * an index into the same friend list, so the list order must not change while the window is open.
 * Friends whose m_time is positive are tracked in m_CDDic. UpdateCD runs every second and after
 * each invite, greying those invite buttons and showing the remaining time until it reaches zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;

public class TeamInviteWindow : WindowRoot
{
    /// <summary>
    /// 初始化窗口
    /// </summary>
    /// <param name="open"></param>
    public override void InitWindow(bool open = false, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// 初始化窗口详细信息
    /// </summary>
    private void InitWindowDetail()
    {
        RefreshFriends();
    }
    /// <summary>
    /// 刷新当前在线的好友
    /// </summary>
    public void RefreshFriends()
    {
        if (m_friendsScrollView == null)
        {
            m_friendsScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "InviteFriendItem"), new Vector2(637, 130));
        }
        if (CTeamFuBenSys.Instance.GetFriends().Count > 0)
        {
            // Cleared on every refresh so each friend is re-added with the card built for it
            // below.
            m_CDDic.Clear();
            List<Transform> lst = m_friendsScrollView.GetScrollView(CTeamFuBenSys.Instance.GetFriends().Count, false, 0);
            // Kept so that an invite reply can find the card for its index without rebuilding the
            // list.
            m_FriendsTrans = lst;
            int i = 0;
            List<InviteFriendInfo> tmpLst = CTeamFuBenSys.Instance.GetFriends();
            for (; i < tmpLst.Count; ++i)
            {
                Transform tsClone = lst[i];
                tsClone.name = "InviteFriendItem" + i;

                InviteFriendInfo info = tmpLst[i];
                SetSprite(GetTrans(tsClone, "ico"), GetHeadByAvatar(info.m_friend.avatar));
                SetLabel(GetTrans(tsClone, "zdl"), TortaDorTools.AssembleStr(TextData.GetText(400327), info.m_friend.fight));
                SetLabel(GetTrans(tsClone, "name"), TortaDorTools.AssembleStr(info.m_friend.name, "LV." + info.m_friend.level));


                // Friends with no remaining cooldown get an active button and no timer; the rest
                // are styled by UpdateCD right after the loop.
                if (info.m_time.Value > 0)
                {
                    m_CDDic.Add(info, tsClone);
                }
                else
                {
                    SetGray(GetTrans(tsClone, "okbtn"), false);
                    SetActive(GetTrans(tsClone, "note"), false);
                }
            }
            UpdateCD();
        }
        else
        {
            // Asking for zero cells empties the list when there are no friends.
            m_friendsScrollView.GetScrollView(0, false, 0);
        }
    }

    /// <summary>
    /// 更新对应的名片cd
    /// </summary>
    private void UpdateCD()
    {
        if (m_CDDic.Count > 0)
        {
            List<InviteFriendInfo> tmpLst = new List<InviteFriendInfo>();
            foreach (KeyValuePair<InviteFriendInfo,Transform> tmpKvp in m_CDDic)
            {
                if (tmpKvp.Key.m_time.Value <= 0)
                {
                    SetGray(GetTrans(tmpKvp.Value, "okbtn"), false);
                    SetActive(GetTrans(tmpKvp.Value, "note"), false);
                    tmpLst.Add(tmpKvp.Key);
                }
                else
                {
                    SetGray(GetTrans(tmpKvp.Value, "okbtn"), true);
                    SetActive(GetTrans(tmpKvp.Value, "note"), true);
                    SetLabel(GetTrans(tmpKvp.Value, "note"), tmpKvp.Key.m_time.ToString());
                }
            }
            // Entries are removed after the foreach because changing a Dictionary while
            // enumerating it throws.
            for (int i = 0; i < tmpLst.Count; i++)
            {
                m_CDDic.Remove(tmpLst[i]);
            }

        }
    }

    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        UpdateCD();
    }

    /// <summary>
    /// 处理窗口关闭
    /// </summary>    
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string widgetname = gb.name;
        bool isJoinBtn = false;
        switch (widgetname)
        {
            case "closebtn":
            case "btn_bg":
                InitWindow(false);
                break;
            case "ico":
                // Clicks on both parts of a card are resolved to the card's name, so the index can
                // be read from it.
                widgetname = gb.transform.parent.name;
                break;
            case "okbtn":
                widgetname = gb.transform.parent.name;
                isJoinBtn = true;
                break;
        }
        if (widgetname.Contains("InviteFriendItem"))
        {
            int index = -1;
            // For example, InviteFriendItem3 gives index 3; the okbtn path sends an invite and the
            // ico path opens the info view.
            int.TryParse(widgetname.Substring("InviteFriendItem".Length), out index);
            if (index == -1) return;
            if (isJoinBtn)
            {
                JoinTeam(index);
            }
            else
            {
                LookInfo(index);
            }
        }
    }

    /// <summary>
    /// 邀请好友组队
    /// </summary>
    /// <param name="index"></param>
    private void JoinTeam(int index)
    {
        CSPackageBody csPkgBody = new CSPackageBody();
        csPkgBody.tworldRoomInviteReq = new CSTWorldRoomInvite();
        csPkgBody.tworldRoomInviteReq.rid = CTeamFuBenSys.Instance.GetFriends()[index].m_friend.rid;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE, csPkgBody, (scPkg) =>
        {
            // In the reply, the cooldown starts from a configured value. The card is added to
            // m_CDDic only if it is absent, since Dictionary.Add throws on a duplicate key.
            // UpdateCD then greys the button at once.
            CTeamFuBenSys.Instance.GetFriends()[index].m_time.Value = (int)ConstantsData.GetValue(250016);
            if (!m_CDDic.ContainsKey(CTeamFuBenSys.Instance.GetFriends()[index]))
            {
                m_CDDic.Add(CTeamFuBenSys.Instance.GetFriends()[index], m_FriendsTrans[index]);
            }
            UpdateCD();
            ShowTips(TextData.GetText(400328));
        });
    }

    /// <summary>
    /// 查看信息
    /// </summary>
    /// <param name="index"></param>
    private void LookInfo(int index)
    {
        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(7, CTeamFuBenSys.Instance.GetFriends()[index].m_friend.rid);
    }
   
    private TortaDorScollView m_friendsScrollView;
    Dictionary<InviteFriendInfo, Transform> m_CDDic = new Dictionary<InviteFriendInfo, Transform>();
    List<Transform> m_FriendsTrans;
    private List<FriendInfo> m_onlineFriends = new List<FriendInfo>();
}
