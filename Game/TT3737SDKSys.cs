/// <summary>
/// Derives three numeric identifiers for the current SDK platform, read from the TortadorVersion
/// singleton at call time: a game ID, a channel ID (uaid) and a promotion ID (uwid). Get3737GameID
/// picks between two fixed values. The two channel getters each switch over the platform enum, and
/// some cases also consult a variant check, the client platform or the LJSDKChannelSys helpers.
/// Many uwid cases delegate to Get3737uwIDByLantaVexChannel, which maps a numeric channel to a
/// promotion ID through a fixed list and, for unlisted channels, a linear offset. Nothing is
/// cached, so each call reflects the platform state at that moment.
/// </summary>
public class TT3737SDKSys
{
    #region game_id
    /// <summary>
    /// 获取 3737v6 Game ID
    /// </summary>
    static public int Get3737GameID()
    {
        int game_id = 29;
        ENUM_SDK_PLATFORM m_cur_sdk_platform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // The initial 29 is overwritten by both branches, so the result is 50 for ESP_MSDK_dfzr
        // and 29 for every other platform.
        if (ENUM_SDK_PLATFORM.ESP_MSDK_dfzr == m_cur_sdk_platform)
        {

            game_id = 50;
        }
        else
        {

            game_id = 29;
        }
        return game_id;
    }
    #endregion
    #region uaid
    /// <summary>
    /// 获取 3737v6 游戏渠道
    /// </summary>
    static public int Get3737uaid()
    {
        // 0 is returned for any platform without a case below, because the default branch leaves
        // it unchanged.
        int uaid = 0;

        // The platform is read once here, so every case in the switch tests the same value.
        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                {
                    // Under ESP_YingyongBao the ZDL check picks the channel: 293 when it passes,
                    // 188 otherwise. ESP_TORTADOR_BY_YYB always uses 293.
                    if (TortadorVersion.Instance.CheckIsYYB_ZDL())
                    {
                        uaid = 293;
                    }
                    else
                    {
                        uaid = 188;
                    }
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
                {
                    uaid = 293;
                }
                break;
            // Each case assigns one value and breaks; the braces around some bodies only scope
            // them and change nothing.
            case ENUM_SDK_PLATFORM.ESP_UC:
                {
                    uaid = 28;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                {
                    uaid = 29;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
                {

                    uaid = 292;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
                {
                    uaid = 290;
                }
                break;
            // ESP_IPAY and ESP_kaopu share 125 with the UMC, YiJie and MileRa Android group
            // further down, so uaid alone does not tell these platforms apart; their uwid values
            // come from other cases.
            case ENUM_SDK_PLATFORM.ESP_IPAY:
                {
                    uaid = 125;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                {
                    uaid = 125;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_LantaVex:
            case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
                {
                    // For LantaVex and LantaVexHD the current platform is not enough and the client
                    // platform decides. ESP_TORTADOR_WS_IOS gives 291, anything else gives 127.
                    ENUM_SDK_PLATFORM clientcur_sdk_platform = TortadorVersion.Instance.GetClientCurSdkPlatform();
                    if (clientcur_sdk_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IOS)
                    {
                        uaid = 291;
                    }
                    else
                    {
                        uaid = 127;
                    }
                }
                break;
            // From here on, the channel IDs are independent of the uwid table: for example, ESP_MI
            // gets 24 here, but its promotion ID comes from the LantaVex channel table.
            case ENUM_SDK_PLATFORM.ESP_MI:
                uaid = 24;
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                uaid = 41;
                break;
            case ENUM_SDK_PLATFORM.ESP_vivo:
                uaid = 102;
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                uaid = 40;
                break;
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                uaid = 108;
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                uaid = 119;

                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                uaid = 131;
                break;
            case ENUM_SDK_PLATFORM.ESP_jinli:
                uaid = 133;
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                uaid = 90;
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                uaid = 134;
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                uaid = 140;
                break;
            case ENUM_SDK_PLATFORM.ESP_htc:
                uaid = 153;
                break;
            case ENUM_SDK_PLATFORM.ESP_kugou:
                uaid = 185;
                break;
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                uaid = 135;
                break;
            // The three MSDK platforms and ESP_YSDK_DFWS_OL all yield 100; Get3737uwid is where
            // they can differ, for example ESP_MSDK_byzhan gets 661 there.
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
	            {
	                uaid = 100;
	            }
                break;
            case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
            {
                uaid = 100;
            }
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                uaid = 58;
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                uaid = 161;
                break;
            case ENUM_SDK_PLATFORM.ESP_YouAi:
                uaid = 280;
                break;
            case ENUM_SDK_PLATFORM.ESP_YouAi_NEW:
                uaid = 289;
                break;
            case ENUM_SDK_PLATFORM.ESP_papaPay:
                uaid = 284;
                break;
            case ENUM_SDK_PLATFORM.ESP_litian:
                uaid = 279;
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                uaid = 66;
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                uaid = 43;
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                uaid = 143;
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                uaid = 55;
                break;
            case ENUM_SDK_PLATFORM.ESP_dianxin:
                uaid = 136;
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                uaid = 191;
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                uaid = 142;
                break;
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                uaid = 257;
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                {
                    // ESP_LJ takes its channel from LJSDKChannelSys rather than a constant, so its
                    // value depends on that class's state.
                    uaid = LJSDKChannelSys.GetLJChannel3737Uaid();
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_llSDK:
                {
                    uaid = 261;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_za57k:
                {
                    uaid = 287;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_UMC_SDK:
            case ENUM_SDK_PLATFORM.ESP_YiJie_Android:
            case ENUM_SDK_PLATFORM.ESP_YiJie_iOS:
            case ENUM_SDK_PLATFORM.ESP_MileRa_Android:
                {
                    // This group shares 125 with ESP_IPAY and ESP_kaopu, while the MileRa iOS
                    // group below shares 127 with a non-iOS LantaVex client.
                    uaid = 125;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MileRa_IOS:
            case ENUM_SDK_PLATFORM.ESP_Quick_MileRa:
                {
                    uaid = 127;
                    break;
                }
            default:
                break;
        }
        // No case assigns 0 directly, so 0 marks a platform with no case, unless LJSDKChannelSys
        // happens to return it.
        return uaid;
    }
    #endregion
    #region uwid
    /// <summary>
    /// 获取 3737v6 推广渠道
    /// </summary>
    static public int Get3737uwid()
    {
        // As in Get3737uaid, 0 is the result for a platform with no case in this switch.
        int uwid = 0;

        switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
        {
            case ENUM_SDK_PLATFORM.ESP_YingyongBao:
                {
                    // This gets 389 without the ZDL check that Get3737uaid applies to this
                    // platform; 389 is also what the channel table gives for channel 10002.
                    uwid = 389;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB:
                {
                    // Here the ZDL check applies to ESP_TORTADOR_BY_YYB. Passing it routes through
                    // the LantaVex channel table, otherwise the ID is 780.
                    if (TortadorVersion.Instance.CheckIsYYB_ZDL())
                    {
                        // Example: with channel 10008 this yields 299, and with an unlisted
                        // channel the offset formula in Get3737uwIDByLantaVexChannel applies.
                        uwid = Get3737uwIDByLantaVexChannel();
                    }
                    else
                    {
                        uwid = 780;
                    }
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_UC:
                {
                    uwid = 69;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_BD:
                {
                    uwid = 90;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY:
                {
                    // ESP_TORTADOR_WS_IPAY has a fixed ID here, unlike ESP_TORTADOR_BY_IPAY just
                    // below, which depends on its variant.
                    uwid = 778;
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY:
                {
                    // Only the AQY, JRTT and UC variants take their ID from the LantaVex channel.
                    // All other variants of this platform get 780.
                    if (TortadorVersion.Instance.CheckIsIPay_BY_AQY() || TortadorVersion.Instance.CheckIsIPay_BY_JRTT() || TortadorVersion.Instance.CheckIsIPay_BY_UC())
                    {
                        // Example: an AQY variant on channel 10036 gets 446, while a variant that
                        // fails all three checks gets 780 whatever its channel.
                        uwid = Get3737uwIDByLantaVexChannel();
                    }
                    else
                    {
                        uwid = 780;
                    }
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_IPAY:
                {
                    // ESP_IPAY, ESP_kaopu, ESP_MI and the DFWS and dfzr MSDK platforms always go
                    // through the channel table, so their promotion ID changes with the configured
                    // LantaVex channel.
                    uwid = Get3737uwIDByLantaVexChannel();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_kaopu:
                {
                    uwid = Get3737uwIDByLantaVexChannel();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_LantaVex:
            case ENUM_SDK_PLATFORM.ESP_IOSRongYao:
                {
                    // This uses the same client-platform test as Get3737uaid, with its own values.
                    // ESP_IOSRongYao only appears in this switch, and in Get3737uaid it falls to
                    // the default 0.
                    ENUM_SDK_PLATFORM clientcur_sdk_platform = TortadorVersion.Instance.GetClientCurSdkPlatform();
                    if (clientcur_sdk_platform == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IOS)
                    {
                        uwid = 779;
                    }
                    else
                    {
                        uwid = 302;
                    }
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_MI:
                uwid = Get3737uwIDByLantaVexChannel();
                break;
            case ENUM_SDK_PLATFORM.ESP_qihoo360:
                uwid = 97;
                break;
            case ENUM_SDK_PLATFORM.ESP_vivo:
                uwid = 259;
                break;
            case ENUM_SDK_PLATFORM.ESP_OPPO:
                uwid = 96;
                break;
            case ENUM_SDK_PLATFORM.ESP_lenovo:
                uwid = 269;
                break;
            case ENUM_SDK_PLATFORM.ESP_huawei:
                uwid = 288;
                break;
            case ENUM_SDK_PLATFORM.ESP_sogou:
                uwid = 307;
                break;
            case ENUM_SDK_PLATFORM.ESP_jinli:
                uwid = 129;
                break;
            case ENUM_SDK_PLATFORM.ESP_mzw:
                uwid = 196;
                break;
            case ENUM_SDK_PLATFORM.ESP_yyh:
                uwid = 309;
                break;
            case ENUM_SDK_PLATFORM.ESP_pps:
                uwid = 314;
                break;
            case ENUM_SDK_PLATFORM.ESP_htc:
                uwid = 267;
                break;
            case ENUM_SDK_PLATFORM.ESP_kugou:
                uwid = 388;
                break;
            case ENUM_SDK_PLATFORM.ESP_coolpad:
                uwid = 310;
                break;
            case ENUM_SDK_PLATFORM.ESP_MSDK_DFWS:
            case ENUM_SDK_PLATFORM.ESP_MSDK_dfzr:
                {
                    uwid = Get3737uwIDByLantaVexChannel();
                }
                break;
            case ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL:
            {
                // ESP_YSDK_DFWS_OL is fixed at 232, which is the same value the channel table
                // gives for channels 10023 and 10048.
                uwid = 232;
            }
                break;
            case ENUM_SDK_PLATFORM.ESP_m4399:
                uwid = 125;
                break;
            case ENUM_SDK_PLATFORM.ESP_youku:
                uwid = 362;
                break;
            case ENUM_SDK_PLATFORM.ESP_YouAi:
                uwid = 715;
                break;
            case ENUM_SDK_PLATFORM.ESP_YouAi_NEW:
                uwid = 777;
                break;
            case ENUM_SDK_PLATFORM.ESP_litian:
                uwid = 714;
                break;
            case ENUM_SDK_PLATFORM.ESP_papaPay:
                uwid = 723;
                break;
            case ENUM_SDK_PLATFORM.ESP_wdj:
                uwid = 147;
                break;
            case ENUM_SDK_PLATFORM.ESP_anzhi:
                uwid = 99;
                break;
            case ENUM_SDK_PLATFORM.ESP_meizu:
                uwid = 317;
                break;
            case ENUM_SDK_PLATFORM.ESP_dangle:
                uwid = 121;
                break;
            case ENUM_SDK_PLATFORM.ESP_dianxin:
                uwid = 311;
                break;
            case ENUM_SDK_PLATFORM.ESP_xinlang:
                uwid = 405;
                break;
            case ENUM_SDK_PLATFORM.ESP_pptv:
                uwid = 316;
                break;
            // LantaVexHD is grouped with LantaVex for the channel ID, but here it has its own fixed
            // promotion ID.
            case ENUM_SDK_PLATFORM.ESP_LantaVexHD:
                uwid = 438;
                break;
            case ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing:
                uwid = 610;
                break;
            case ENUM_SDK_PLATFORM.ESP_LJ:
                {
                    // As in Get3737uaid, ESP_LJ delegates to LJSDKChannelSys, here for the
                    // promotion ID.
                    uwid = LJSDKChannelSys.GetLJChannel3737Uwid();
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_llSDK:
                {
                    uwid = 627;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MSDK_byzhan:
                {
                    // ESP_MSDK_byzhan is grouped with the other MSDK platforms in Get3737uaid, but
                    // it gets its own fixed ID here instead of the channel table.
                    uwid = 661;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_za57k:
                {
                    uwid = 775;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_UMC_SDK:
            case ENUM_SDK_PLATFORM.ESP_YiJie_Android:
            case ENUM_SDK_PLATFORM.ESP_YiJie_iOS:
            case ENUM_SDK_PLATFORM.ESP_MileRa_Android:
                {
                    // 299 equals the channel table's result for 10008, and the 302 below equals
                    // the non-iOS LantaVex client value, so a promotion ID alone may not identify
                    // the platform.
                    uwid = 299;
                    break;
                }
            case ENUM_SDK_PLATFORM.ESP_MileRa_IOS:
            case ENUM_SDK_PLATFORM.ESP_Quick_MileRa:
                {
                    uwid = 302;
                    break;
                }
            default:
                break;
        }
        // The result is returned unchanged; no range or zero check is applied here.
        return uwid;
    }
    /// <summary>
    /// 根据当前渠道ID 传对应的3737推广ID
    /// </summary>
    /// <returns></returns>
    static int Get3737uwIDByLantaVexChannel()
    {
            // Known channels map to fixed IDs, and 10023 and 10048 both give 232.
            // GetLantaVexChannel is read again for each test, so the chain relies on it returning
            // the same value every time.
            if(TortadorVersion.Instance.GetLantaVexChannel() == 10008)
            {
                // These explicit matches are tested before the offset formula below, so a listed
                // channel never reaches that formula.
                return 299;
            }
            else if(TortadorVersion.Instance.GetLantaVexChannel() == 10023)
            {
                return 232;
            }
            else if(TortadorVersion.Instance.GetLantaVexChannel() == 10036)
            {
                return 446;
            }
            else if (TortadorVersion.Instance.GetLantaVexChannel() == 10002)
            {
                return 389;
            }
            else if (TortadorVersion.Instance.GetLantaVexChannel() == 10048)
            {
                return 232;
            }
            else if (TortadorVersion.Instance.GetLantaVexChannel() == 10009)
            {
                // 10009 gives 51, which is the last listed channel; any other value falls through
                // to the formula.
                return 51;
            }
            else
            {
                int iOS_110B_WsJb = 447;    //天图IOS越狱渠道
                int iTTChannel_Start = 2001;  //天图渠道ID起始值


                // The channel is read once more here for the formula, after the failed tests
                // above.
                int iCurTTChannel = TortadorVersion.Instance.GetLantaVexChannel();
                // result = 447 + channel - 2001. For example, channel 2001 gives 447 and 2005
                // gives 451, while channel 0 gives -1554, because nothing bounds the input.
                int iChannel = iOS_110B_WsJb + iCurTTChannel - iTTChannel_Start;
                return iChannel;
            }

    }
    #endregion

}
