/*
 * Shows one player's details in a popup and lets the user send that player a friend request or
 * open the player's PvP info. Opening the window stores it in a static instance, so RefreshData
 * can load the first search result into it while it is active. Closing the window clears the
 * stored player. Button clicks go through CheckBtnCanClick and the base handler before they are
 * matched by object name.
 */
using tortador;
using UnityEngine;

public class HandleFriendInfoWindow : WindowRoot
{
    /// <summary>
    /// Player shown in the window. It is null until RefreshData supplies one and is reset to null
    /// on close.
    /// </summary>
    private tortador.FriendInfo m_oppentInfo;
    private static HandleFriendInfoWindow m_instance;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open == true)
        {
            // Stored so the static RefreshData can find this window.
            m_instance = this;
            InitWindowDetail();
        }
        else
        {
            m_oppentInfo = null;
        }
    }

    public static void RefreshData(tortador.SCFriendsSearch opponentInfo)
    {
        if (m_instance != null && m_instance.gameObject.activeSelf == true)
        {
            // Only the first entry of the search result is used. Nothing happens unless the
            // window's object is active.
            m_instance.m_oppentInfo = opponentInfo.result[0];
            m_instance.InitWindowDetail();
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);

        switch (gb.name)
        {

            case "close_btn":
            case "bg_blk":
                {
                    InitWindow(false);
                    break;
                }
            case "confirm_btn":
                {         
                    // The request is refused with tip 4012 when the player's level is below the
                    // level at which the friend system opens.
                    if (m_oppentInfo.level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
                    {
                        ShowTips(4012);
                        return;
                    }
                    //初始化协议内容
                    CSPackageBody cs = new CSPackageBody();
                    cs.friendsAdd = new CSFriendsAdd();
                    cs.friendsAdd.rid = m_oppentInfo.rid;
                    // On success the invite-sent text is shown. The error callback casts errno to
                    // EnumText to pick the text it shows.
                    GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.TORTADOR_FRIENDADD, cs, delegate (SCPackage msg)
                    {
                        if (msg.head.errno == (int)ERRNO.SUCCESS)
                        {
                            ShowTips(TextData.GetText(EnumText.ET_SENDINVITEFINISHED));
                        }
                    }, true, delegate (SCPackage msg)
                    {
                        ShowTips(TextData.GetText((EnumText)msg.head.errno));
                    });

                    // The window closes right after sending without waiting for the reply, so
                    // either tip appears after it has closed.
                    InitWindow(false);
                    break;
                }
            case "detail_btn":
                {
                    GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(7, m_oppentInfo.rid);
                    break;
                }
        }
    }

    private void InitWindowDetail()
    {
        // With no player loaded, the labels keep whatever they showed before.
        if (m_oppentInfo == null)
        {
            return;
        }
        SetLabel(GetTrans("fight_label"), "[f6b202]" + m_oppentInfo.fight);

        SetLabel(GetTrans("rid_label"), "[f6b202]" + m_oppentInfo.rid);
        // All three objects of the gname row are hidden when the name is null or empty.
        if (string.IsNullOrEmpty(m_oppentInfo.gname))
        {
            SetActive(GetTrans("label4"), false);
            SetActive(GetTrans("guid_name_label"), false);
            SetActive(GetTrans("bg4"), false);
        }
        else
        {
            SetActive(GetTrans("label4"), true);
            SetActive(GetTrans("guid_name_label"), true);
            SetActive(GetTrans("bg4"), true);
            SetLabel(GetTrans("guid_name_label"), "[f6b202]" + m_oppentInfo.gname);
        }
        // A vip of 0 hides both VIP objects. Otherwise the number is shown without the colour
        // prefix that the other labels use.
        if (m_oppentInfo.vip == 0)
        {
            SetActive(GetTrans("VIP"), false);
            SetActive(GetTrans("VIP_NUM"), false);
        }
        else
        {
            SetActive(GetTrans("VIP"), true);
            SetActive(GetTrans("VIP_NUM"), true);
            SetLabel(GetTrans("VIP_NUM"), m_oppentInfo.vip);
        }

        SetSprite(GetTrans("headIcon"), GetHeadByAvatar(m_oppentInfo.avatar));
        SetLabel(GetTrans("player_level"), "[f6b202]" + m_oppentInfo.level);
        SetLabel(GetTrans("name_label"), "[f6b202]" + m_oppentInfo.name);
    }
}
