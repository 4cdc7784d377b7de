/*
 * Player profile panel: SetUIElement caches label transforms once when the window is created, and
 * RefreshPortraitWindow fills them from the account, VIP, combat, network and guild systems and
 * shows or hides the activation-code and service buttons by build, device and SDK platform. Button
 * clicks are routed by GameObject name to public callbacks the owning code assigns; an unassigned
 * callback makes its button do nothing.
 */
using System;
using UnityEngine;
using lorlano;

public class HandlePortraitInfoWindow : WindowRoot
{

    public System.Action m_onRenameClicked;
    public System.Action m_onSettingClicked;
    public System.Action m_onCloseClicked;
    public System.Action m_onVipLevelClicked;
    public System.Action m_contact;
    public System.Action m_activeCodeClicked;
    public System.Action m_onExitClicked;


    /// <summary>
    /// Cached in SetUIElement, so RefreshPortraitWindow depends on CreateWindow having run first.
    /// </summary>
    private Transform m_progress;
    private Transform m_levelNum;
    private Transform m_vipNum;
    private Transform m_name;
    private Transform m_headIco;
    private Transform m_zdlNum;
    private Transform m_id;
    private Transform m_server;
    private Transform m_guildNameID;


    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    private void SetUIElement()
    {
        Transform playerInfo = GetTrans("player_info");
        m_progress = GetTrans(playerInfo, "progressbar");
        m_levelNum = GetTrans(playerInfo, "lv_label");
        m_vipNum = GetTrans(playerInfo, "topBarVipRoot");
        m_name = GetTrans(playerInfo, "playerNameLabel");
        m_headIco = GetTrans(playerInfo, "ico_head");
        m_zdlNum = GetTrans(playerInfo, "label_zdl");
        
        Transform information = GetTrans("information");
        // The ID, server and guild values are the "value" child under their row in the information
        // group.
        m_id = GetTrans(GetTrans(information, "ID"), "value");
        m_server = GetTrans(GetTrans(information, "FU"), "value");

        //工会名称、ID的UI元素
        m_guildNameID = GetTrans(GetTrans(information, "Guild"), "value");

        // Hidden at creation in pre-publish builds; RefreshPortraitWindow sets this button's
        // visibility again with its own checks.
        if (LocalSys.Instance.CheckIsPrePublish())
        SetActive( GetTrans("btn_activecode"),false);
    }

    public void RefreshPortraitWindow()
    {
        //经验
        SetFillSprite(m_progress, CAccMgr.Instance.GetExpSliderValue());
        int level = CAccMgr.Instance.Level;
        SetLabel(m_levelNum, level.ToString());
        //VIP等级
        int vipLv = VipSys.Instance.GetVipLv();
        // A VIP level of 0 or less hides the badge instead of showing "0".
        if (vipLv > 0)
        {
            SetActive(m_vipNum, true);
            SetLabel(m_vipNum, vipLv.ToString());
        }
        else
        {
            SetActive(m_vipNum, false);
        }

        //名字
        string name = CAccMgr.Instance.Name;
        SetLabel(m_name, name);
        //头像
        string icoName = GetHeadByAvatar(-1);
        LoadIcon(m_headIco, icoName);
        //战胜等级
        int zhanshengLevel = CombatValue.GetCurrentTotalAttackCombat();
		SetLabel(m_zdlNum, zhanshengLevel.ToString());
        //ID
        long rid = CAccMgr.Instance.RID;
        SetLabel(m_id, rid.ToString());
		//服务器
		CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();
		SCDirServer zoneNode=netSys.getCurZoneNode();
        SetLabel(m_server, zoneNode.name);
        
        // The guild row is shown in both branches; only its text differs.
        tortador.SCGuildInfoRsp guild = GuildSys.Instance.getGuildInfo();
        string guildString;
        if (!NullUtil.IsNull(guild))
        {
            // Example: guild "Ace" with id 12 passes "Ace", " " and "( ID: 12 )".
            guildString = TortaDorTools.AssembleStr(guild.name," ","( ID: " + guild.id + " )");
            SetActive(m_guildNameID.parent, true);
            SetLabel(m_guildNameID, guildString);
        }
        else
        {
            string noGuildString = TextData.GetText(400565);
            SetActive(m_guildNameID.parent, true);
            SetLabel(m_guildNameID, noGuildString);
        }

        //预发布版本隐藏激活码功能
        if (TortadorVersion.Instance.CheckIsPrePublish() ||UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            SetActive(GetTrans("btn_activecode"), false);

        }
        else
        {
            SetActive(GetTrans("btn_activecode"), true);
        }
        // Shown first so that the checks below only ever hide or relabel it.
        SetActive(GetTrans("btn_service"), true);

		if (TortadorVersion.Instance.GetCurrentSdkPlatform()== ENUM_SDK_PLATFORM.ESP_p1767ios
			||TortadorVersion.Instance.GetCurrentSdkPlatform()== ENUM_SDK_PLATFORM.ESP_p1767_mc
			||TortadorVersion.Instance.GetCurrentSdkPlatform()== ENUM_SDK_PLATFORM.ESP_p1767
			||LocalSys.Instance.IsSMT())//1767ios渠道 马来泰语不提供客服功能 
        {
            SetActive(GetTrans("btn_service"), false);
        }
		else
		{
            if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_android
            || TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios
            || LocalSys.Instance.Language == EnumLocalLanguage.jp)
            {
                // MIRALIO channels and Japanese get a different button label; MIRALIO clicks go to the SDK
                // account page, not the contact callback.
                SetLabel(GetTrans(GetTrans("btn_service"), "label"),TextData.GetText(100));
                SetActive(GetTrans("btn_service"), true);
            }

		}
    }


    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        // Dispatch is by GameObject name, so these strings must match the prefab.
        switch (gb.name)
        {
            case "btn_rename":
                OnRenameClicked();
                break;
            case "btn_set":
                OnSettingClicked();
                break;
            case "btn_close":
                OnCloseClicked();
                break;
            case "btn_VIP":
                onVipLevelClicked();
                break;
            case "btn_service":
                {
                    // The click branch tests CIAPSys.IsMIRALIO, not the SDK platform check used for
                    // the label, so the two can disagree.
                    if(CIAPSys.Instance.IsMIRALIO)
                    {
                        AcountInfo();
                    }
                    else
                    {
                        OnContact();
                    }
                    break;
                }
            case "btn_activecode":
                OnActiveCode();
                break;
            case "btn_quit":
                OnExitClicked();
                break;
            // Opens the character creation window through an event with arguments false and 2,
            // then sets the window status.
            case "btn_yirong":
                EventSys.Instance.AddEventNow(EEventType.OpenCreateCharacterWindow, false, 2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.hero_creat_ui_window);
                break;
        }


    }

    public void AcountInfo()
    {
        // The MIRALIO SDK page opens only on Android and iPhone devices; elsewhere, including the
        // editor, nothing happens.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            VTCSDKSys.MIRALIOShowUseInfo();//VTC账号相关界面显示
        }
    }

    private void OnExitClicked()
    {
        if (!NullUtil.IsNull(m_onExitClicked))
        {
            m_onExitClicked();
        }
    }

    private void OnRenameClicked()
    {
        if (!NullUtil.IsNull(m_onRenameClicked))
        {
            m_onRenameClicked();
        }
    }

    private void OnSettingClicked()
    {
        if (!NullUtil.IsNull(m_onSettingClicked))
        {
            m_onSettingClicked();
        }
    }

    private void OnCloseClicked()
    {
        if (!NullUtil.IsNull(m_onCloseClicked))
        {
            m_onCloseClicked();
        }
    }

    private void onVipLevelClicked()
    {
        if (!NullUtil.IsNull(m_onVipLevelClicked))
        {
            m_onVipLevelClicked();
        }
    }

    private void OnContact()
    {
        if (!NullUtil.IsNull(m_contact))
        {
            m_contact();
        }
    }

    private void OnActiveCode()
    {
        if (!NullUtil.IsNull(m_activeCodeClicked))
        {
            m_activeCodeClicked();
        }
    }

    /// <summary>
    /// Nulls the rename, settings, close, VIP and contact callbacks.
    /// </summary>
    public void ClearDelegate()
    {
        m_onRenameClicked = null;
        m_onSettingClicked = null;
        m_onCloseClicked = null;
        m_onVipLevelClicked = null;
        m_contact = null;

    }
}
