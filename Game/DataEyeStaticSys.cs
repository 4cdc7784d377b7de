/// <summary>
/// Static lookups for analytics. Fixed label tables are indexed by feature number, and the current
/// SDK platform, refined by channel id where needed, maps to a channel name and to a
/// payment-callback path key. Every lookup reads TortadorVersion at call time, so results follow
/// whatever platform and channel it reports.
/// </summary>
public class DataEyeStaticSys {
    //0副本进度率
    //1武器进入率
    //2强化进入率
    //3技能进入率
    //4副将进入率
    //5竞技场进入率
    //6南征北战进入率
    //7救美进入率
    //8宝石进入率
    //9过关斩将进入率
    //10抢夺进入率
    //11圣兽进入率
    //12阵法进入率
    //13组队副本进入率
    //14车轮战进入率
    //15世界boss进入率
    //16快速升级系统 
    //17获取符文（npc）
    //18升级符文
    //19装备符文
    //20合成符文
    //21一件钓鱼一次
    //22押镖
    //23抢镖
    //24购买复活次数
    //25钻石复活次数
    //26易容
    //27天梯开启次数
    //28天梯进入次数
    //29装备战旗天赋
    //30合成战旗天赋
    private static string[] m_strClickName = new string[] { "副本进入率", "武器进入率", "强化进入率", "技能进入率", "副将进入率", "竞技场进入率",
        "南征北战进入率", "救美进入率", "宝石进入率","过关斩将进入率", "抢夺进入率", "圣兽进入率", "阵法进入率", "组队副本进入率", "车轮战进入率",
        "世界boss进入率", "快速升级系统", "获取符文", "升级符文", "装备符文", "合成符文", "一键钓鱼", "押镖", "抢镖次数", "跨服战场金币复活次数", "跨服战场钻石复活次数", "易容次数", "天梯竞技场开启场次",
        "天梯竞技场进入次数" ,"装备战旗天命","合成战旗天命"};

    /// <summary>
    /// Indices 0 to 15 name the same features in the same order as the click table, so one feature
    /// number can feed both lookups in that range. From 16 on the two tables diverge: index 16 is
    /// 快速升级系统 in the click table but 切磋参与率 here. Because the field is public and not readonly,
    /// other code can read or reassign its entries directly.
    /// </summary>
    public static string[] m_strClickjoin = new string[] {"副本参与率", "武器参与率", "强化参与率", "技能参与率", "副将参与率", "竞技场参与率",
        "南征北战参与率", "救美参与率", "宝石参与率", "过关斩将参与率", "抢夺参与率", "圣兽参与率", "阵法参与率", "组队副本参与率", "车轮战参与率",
        "世界boss参与率", "切磋参与率", "副将注灵和觉醒参与率", "跨服战场参与率", "策马天下参与率", "通天塔参与率", "救美大乔参与率", "救美甄姬参与率",
        "救美貂蝉参与率", "神兵宝库参与率", "汉末试炼参与率", "黄巾宝库参与率"
    };

    // 通天塔
    public static string[] m_strTTTDataEye = new string[] { "通天塔buff1", "通天塔buff2", "通天塔buff3", "通天塔购买buff的次数", "通天塔复活次数", "通天塔购买重置次数", "宠物装备强化次数"}; 

    //获取点击数据名称
    public static string GetDataEyeClickName(int nindex)
    {
        // This is plain array indexing with no range check. The 31 labels give valid indices 0 to
        // 30, and any other value throws IndexOutOfRangeException. For example, index 21 returns
        // 一键钓鱼 and index 24 returns 跨服战场金币复活次数.
        return m_strClickName[nindex];
    }
    //获取参与度数据名称
    public static string GetDataEyeJoinName(int nindex)
    {
        // The 27 participation labels give valid indices 0 to 26, and a negative or larger value
        // throws IndexOutOfRangeException. For example, index 20 yields 通天塔参与率, while the detailed
        // tower counters come from the separate seven-entry table.
        return m_strClickjoin[nindex];
    }
    //获取天地台 通天塔 统计数据标签
    public static string GetTTTDataEyeNameByIndex(int nindex)
    {
        // Indices 0 to 6 are valid. Entries 0 to 2 are the numbered buff labels, 3 to 5 are the
        // purchase, revive and reset counts, and index 6 returns 宠物装备强化次数. Any index outside that
        // range throws IndexOutOfRangeException.
        return m_strTTTDataEye[nindex];
    }
    //获取SDK名称
    public static string GetSDKPlatformName()
    {
        // The name starts empty and only a matching branch overwrites it. A platform with no
        // branch below, or an ESP_LJ build whose channel label matches none of its tests,
        // therefore returns the empty string.
        string strSDKName = "";
        // The platform is read once at the start. Every branch below compares against this
        // snapshot, except the ESP_LantaVex branch, which reads the client platform separately.
        ENUM_SDK_PLATFORM sdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // The chain is tested from top to bottom and the first equal platform wins. The
        // UseMileraSDK test comes after every explicit platform check, so it only sees platforms
        // that none of those checks matched. A new branch added after that test would never be
        // reached for a platform that UseMileraSDK accepts.
        if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS)
        {
            // On this platform the channel id alone picks the label. The channel is read only
            // inside the branches that need it.
            int nLantaVexChannel = TortadorVersion.Instance.GetLantaVexChannel();
            switch (nLantaVexChannel)
            {
                // Channels 2041 to 2045 give the five 广点通 labels. These ids are matched only under
                // this platform; under ESP_IPAY the same ids are not listed and fall to that
                // branch's default 爱贝支付.
                case 2041:  
                    strSDKName = "广点通-yw";
                    break;
                case 2042:
                    strSDKName = "广点通-zzh";
                    break;
                case 2043:
                    strSDKName = "广点通-rwjs";
                    break;
                case 2044:
                    strSDKName = "广点通-ywnew";
                    break;
                case 2045:
                    strSDKName = "广点通-zzhnew";
                    break;
                case 2195:
                    strSDKName = "刀锋无双-微信";
                    break;
                case 2231:
                    strSDKName = "刀锋无双-手Q浏览器";
                    break;
                // Channels 2249 to 2253 map in order to KA1 to KA5, that is, channel minus 2248.
                // Each case is written out, so another KA channel would need its own case.
                case 2249:
                    strSDKName = "刀锋无双-KA1";
                    break;
                case 2250:
                    strSDKName = "刀锋无双-KA2";
                    break;
                case 2251:
                    strSDKName = "刀锋无双-KA3";
                    break;
                case 2252:
                    strSDKName = "刀锋无双-KA4";
                    break;
                case 2253:
                    strSDKName = "刀锋无双-KA5";
                    break;
                case 10023:
                    strSDKName = "应用宝";
                    break;
                case 2238:
                    strSDKName = "刀锋无双-移动qq游戏大厅";
                    break;
                // Any channel not listed, including zero or a negative id, gets 应用宝. That is the
                // same text as the explicit 10023 case, so the result on this platform is never
                // empty.
                default:
                    strSDKName = "应用宝";
                    break;
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_YYB)
        {
            // For the ZDL variant the numeric channel is appended after a hyphen. For example,
            // channel 2122 would give "tortador-应用宝刀锋霸业-2122". Otherwise the name has no suffix.
            if (TortadorVersion.Instance.CheckIsYYB_ZDL())
            {
                strSDKName = "tortador-应用宝刀锋霸业-" + TortadorVersion.Instance.GetLantaVexChannel();
            }
            else
            {
                strSDKName = "tortador-应用宝刀锋霸业";
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YingyongBao)
        {
            // This platform has its own small channel table. Channels 2122 to 2124 give the three
            // 广点通 labels, and every other channel, 10002 included, gives 应用宝刀锋霸业.
            int nLantaVexChannel = TortadorVersion.Instance.GetLantaVexChannel();
            switch(nLantaVexChannel)
            {
                case 2122:
                    strSDKName = "广点通-信息";
                    break;
                case 2123:
                    strSDKName = "广点通-新广告位";
                    break;
                case 2124:
                    strSDKName = "广点通-微信";
                    break;
                case 10002:
                    strSDKName = "应用宝刀锋霸业";
                    break;
                default:
                    strSDKName = "应用宝刀锋霸业";
                    break;
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_LantaVex)
        {
            // This branch checks the client-side platform rather than sdkPlatform. The
            // ESP_LantaVex build is then split by whether the client reports ESP_TORTADOR_WS_IOS.
            // Any other client platform is named "苹果正版".
            ENUM_SDK_PLATFORM clientSdkPlatform = TortadorVersion.Instance.GetClientCurSdkPlatform();
            if (clientSdkPlatform == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IOS)
            {
                strSDKName = "易帆IOS";
            }
            else
            {               
                strSDKName = "苹果正版";
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_LJ)
        {
            // The label comes from LJSDKChannelSys rather than from the channel number. Thirteen
            // labels are tested in turn, and because the chain has no final else, a label that
            // matches none of them leaves the name empty.
            ENUM_SDK_PLATFORM LJSdkLabel = LJSDKChannelSys.GetLJSDKChannelLabel();
            if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_baofeng)
            {
                strSDKName = "暴风";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_boyakenuo)
            {
                strSDKName = "博雅科诺";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_kuwo)
            {
                strSDKName = "酷我";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_zhuoyi)
            {
                strSDKName = "卓易";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_37)
            {
                strSDKName = "37玩";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_shoumeng)
            {
                strSDKName = "手盟";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_kaopuzhushou)
            {
                // ESP_kaopuzhushou gives 靠谱助手-棱镜, which differs from the 靠谱助手 name used by the
                // separate ESP_kaopu platform further down.
                strSDKName = "靠谱助手-棱镜";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_leshi)
            {
                strSDKName = "乐视";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_ccplay)
            {
                strSDKName = "虫虫助手";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_yygame)
            {
                strSDKName = "yygame";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_Anqu)
            {
                strSDKName = "安趣";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_Youxiqun)
            {
                strSDKName = "游戏群";
            }
            else if (LJSdkLabel == ENUM_SDK_PLATFORM.ESP_papaGame)
            {
                strSDKName = "啪啪游戏厅";
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_UC)
        {
            // From here most branches name their platform with a fixed string and read no channel.
            // The exceptions are ESP_TORTADOR_BY_IPAY, ESP_IPAY, ESP_kaopu, ESP_MI and
            // ESP_MSDK_dfzr, which consult GetLantaVexChannel, and the Milera branch, which
            // consults the player type.
            strSDKName = "UC九游";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OPPO)
        {
            strSDKName = "OPPO";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_BD)
        {
            strSDKName = "百度";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY)
        {
            // The three checks are joined by || and short-circuit, so the later checks are skipped
            // once one is true. When any of them holds, the channel number is appended after a
            // hyphen: a channel of 3000 would give 易帆安卓刀锋霸业-3000. Otherwise the bare name is used.
            if (TortadorVersion.Instance.CheckIsIPay_BY_AQY() ||
                        TortadorVersion.Instance.CheckIsIPay_BY_JRTT() ||
                        TortadorVersion.Instance.CheckIsIPay_BY_UC())
            {
                strSDKName = "易帆安卓刀锋霸业-" + TortadorVersion.Instance.GetLantaVexChannel();
            }
            else
            {
                strSDKName = "易帆安卓刀锋霸业";
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY)
        {
            strSDKName = "易帆安卓刀锋无双";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_IPAY)
        {
            // GetLantaVexChannel is read several times in this branch. The range check and the
            // subtraction only agree if the channel value does not change between calls.
            if (TortadorVersion.Instance.GetLantaVexChannel() >= 2279 && TortadorVersion.Instance.GetLantaVexChannel() <= 2328)
            {
                // This maps the 50 channels 2279 to 2328 onto 1 to 50. Channel 2279 minus 2278
                // gives 刀锋之刃1, 2300 gives 刀锋之刃22 and 2328 gives 刀锋之刃50. String concatenation turns
                // the int into text.
                int nBladeNameTemp = TortadorVersion.Instance.GetLantaVexChannel() - 2278;
                strSDKName = "刀锋之刃" + nBladeNameTemp;
            }
            else
            {
                // Channels outside that range go through this table, which is sparse. It lists
                // 2001 to 2040, 2046 to 2050, 2061 to 2065, 2151 to 2163, 2218 to 2222 and 10008.
                // Any gap, such as 2041 or 2100, falls to the default.
                int nLantaVexChannel = TortadorVersion.Instance.GetLantaVexChannel();
                switch (nLantaVexChannel)
                {
                    case 2001:
                        strSDKName = "乐市场";
                        break;
                    case 2002:
                        strSDKName = "小鸡模拟器";
                        break;
                    case 2003:
                        strSDKName = "冲锋号";
                        break;
                    case 2004:
                        strSDKName = "汇算编辑-DT";
                        break;
                    case 2005:
                        strSDKName = "汇算编辑-XT";
                        break;
                    case 2006:
                        strSDKName = "新浪粉丝通";
                        break;
                    case 2007:
                        strSDKName = "今日头条自投";
                        break;
                    case 2008:
                        strSDKName = "今日头条cpm";
                        break;
                    case 2009:
                        strSDKName = "百度品专";
                        break;
                    case 2010:
                        strSDKName = "头条下载CPM";
                        break;
                    case 2011:
                        strSDKName = "智汇推-feedsbig";
                        break;
                    case 2012:
                        strSDKName = "智汇推-plbig";
                        break;
                    case 2013:
                        strSDKName = "智汇推-nrbig";
                        break;
                    case 2014:
                        strSDKName = "新浪扶翼";
                        break;
                    case 2015:
                        strSDKName = "优酷";
                        break;
                    case 2016:
                        strSDKName = "土壳视频DSP";
                        break;
                    case 2017:
                        strSDKName = "头条下载CPC";
                        break;
                    case 2018:
                        strSDKName = "百度CPD";
                        break;
                    case 2019:
                        strSDKName = "追书神器";
                        break;
                    case 2020:
                        strSDKName = "影视大全";
                        break;
                    case 2021:
                        strSDKName = "腾讯动漫-风之堂";
                        break;
                    case 2022:
                        strSDKName = "17173游戏";
                        break;
                    case 2023:
                        strSDKName = "百度品牌";
                        break;
                    case 2024:
                        strSDKName = "百度竞品";
                        break;
                    case 2025:
                        strSDKName = "17173";
                        break;
                    case 2026:
                        strSDKName = "18183";
                        break;
                    case 2027:
                        strSDKName = "爱手游";
                        break;
                    case 2028:
                        strSDKName = "超好玩";
                        break;
                    case 2029:
                        strSDKName = "游戏狗";
                        break;
                    case 2030:
                        strSDKName = "新浪游";
                        break;
                    case 2031:
                        strSDKName = "游戏多";
                        break;
                    case 2032:
                        strSDKName = "斑马网";
                        break;
                    case 2033:
                        strSDKName = "玩客";
                        break;
                    case 2034:
                        strSDKName = "叶子猪";
                        break;
                    case 2035:
                        strSDKName = "U9";
                        break;
                    case 2036:
                        strSDKName = "任玩堂";
                        break;
                    case 2037:
                        strSDKName = "着迷网";
                        break;
                    case 2038:
                        strSDKName = "搞趣网";
                        break;
                    case 2039:
                        strSDKName = "魔方网";
                        break;
                    case 2040:
                        strSDKName = "笨手机";
                        break;
                    case 2046:
                        strSDKName = "百思不得姐";
                        break;
                    case 2047:
                        strSDKName = "腾讯动漫-XZY";
                        break;
                    case 2048:
                        strSDKName = "猎豹-gamebox";
                        break;
                    case 2049:
                        strSDKName = "猎豹大图";
                        break;
                    case 2050:
                        strSDKName = "by3";
                        break;
                    case 2061:
                        // The 备用包 numbering continues across platforms: 1 to 5 here at 2061 to
                        // 2065, then 6 to 15 under ESP_kaopu, then 16 to 20 at 2159 to 2163 and 21
                        // to 25 at 2218 to 2222. The next spare label's number therefore depends
                        // on both tables.
                        strSDKName = "招商银行(备用包1)";
                        break;
                    case 2062:
                        strSDKName = "口袋巴士(备用包2)";
                        break;
                    case 2063:
                        strSDKName = "备用包3";
                        break;
                    case 2064:
                        strSDKName = "备用包4";
                        break;
                    case 2065:
                        strSDKName = "备用包5";
                        break;
                    case 2151:
                        strSDKName = "网易有道2";
                        break;
                    case 2152:
                        strSDKName = "网易有道3";
                        break;
                    case 2153:
                        strSDKName = "网易有道4";
                        break;
                    case 2154:
                        strSDKName = "UC信息流1";
                        break;
                    case 2155:
                        strSDKName = "UC信息流2";
                        break;
                    case 2156:
                        strSDKName = "UC信息流3";
                        break;
                    case 2157:
                        strSDKName = "UC信息流4";
                        break;
                    case 2158:
                        strSDKName = "UC信息流5";
                        break;
                    case 2159:
                        strSDKName = "备用包16";
                        break;
                    case 2160:
                        strSDKName = "备用包17";
                        break;
                    case 2161:
                        strSDKName = "备用包18";
                        break;
                    case 2162:
                        strSDKName = "备用包19";
                        break;
                    case 2163:
                        strSDKName = "备用包20";
                        break;
                    case 2218:
                        strSDKName = "备用包21";
                        break;
                    case 2219:
                        strSDKName = "备用包22";
                        break;
                    case 2220:
                        strSDKName = "备用包23";
                        break;
                    case 2221:
                        strSDKName = "备用包24";
                        break;
                    case 2222:
                        strSDKName = "备用包25";
                        break;
                    case 10008:
                        strSDKName = "爱贝支付";
                        break;
                    // Unlisted channels get 爱贝支付, the same text as channel 10008, so this branch
                    // always returns a non-empty name.
                    default:
                        strSDKName = "爱贝支付";
                        break;
                }
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_kaopu)
        {
            int nLantaVexChannel = TortadorVersion.Instance.GetLantaVexChannel();
            switch (nLantaVexChannel)
            {
                // Channels 2079 to 2088 give 备用包6 to 备用包15, that is, channel minus 2073: 2079
                // gives 6 and 2088 gives 15. Every other channel, including 10036, gets 靠谱助手.
                case 2079:
                    strSDKName = "备用包6";
                    break;
                case 2080:
                    strSDKName = "备用包7";
                    break;
                case 2081:
                    strSDKName = "备用包8";
                    break;
                case 2082:
                    strSDKName = "备用包9";
                    break;
                case 2083:
                    strSDKName = "备用包10";
                    break;
                case 2084:
                    strSDKName = "备用包11";
                    break;
                case 2085:
                    strSDKName = "备用包12";
                    break;
                case 2086:
                    strSDKName = "备用包13";
                    break;
                case 2087:
                    strSDKName = "备用包14";
                    break;
                case 2088:
                    strSDKName = "备用包15";
                    break;
                case 10036:
                    strSDKName = "靠谱助手";
                    break;
                default:
                    strSDKName = "靠谱助手";
                    break;
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MI)
        {
            int nLantaVexChannel = TortadorVersion.Instance.GetLantaVexChannel();
            // Only channel 2209 is singled out. Any other value, including 0, gives the plain 小米
            // label.
            if (nLantaVexChannel == 2209)
            {
                strSDKName = "小米分包";
            }
            else
            {
                strSDKName = "小米";
            }

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_vivo)
        {
            strSDKName = "vivo";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_lenovo)
        {
            strSDKName = "联想";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_papaPay)
        {
            strSDKName = "啪啪（专服）";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_huawei)
        {
            strSDKName = "华为";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_sogou)
        {
            strSDKName = "搜狗";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_qihoo360)
        {
            strSDKName = "360";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_jinli)
        {
            strSDKName = "金立";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_mzw)
        {
            strSDKName = "拇指玩";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_yyh)
        {
            strSDKName = "应用汇";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_pps)
        {
            strSDKName = "PPS";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_htc)
        {
            strSDKName = "HTC";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_kugou)
        {
            strSDKName = "酷狗";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_coolpad)
        {
            strSDKName = "酷派";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_m4399)
        {
            strSDKName = "4399";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_youku)
        {
            // ESP_youku yields 优酷, which is the same text as ESP_IPAY channel 2015, so the
            // analytics name alone does not tell these two sources apart.
            strSDKName = "优酷";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YouAi)
        {
            strSDKName = "游爱";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YouAi_NEW)
        {
            strSDKName = "游爱海豹";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YiJie_Android)
        {
            strSDKName = "易接-安卓";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_wdj)
        {
            strSDKName = "豌豆荚";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_anzhi)
        {
            strSDKName = "安智";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_meizu)
        {
            strSDKName = "魅族";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_dangle)
        {
            strSDKName = "当乐";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_dianxin)
        {
            strSDKName = "电信";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_xinlang)
        {
            strSDKName = "新浪";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_pptv)
        {
            strSDKName = "PPTV";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_LantaVexHD)
        {
            strSDKName = "苹果HD";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_IOSRongYao)
        {
            strSDKName = "苹果荣耀无双";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767ios)
        {
            strSDKName = "p1767_ios";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767)
        {
            // The two p1767 Android variants get different labels, and ESP_p1767ios uses an
            // identifier-style name. None of the three has a branch in GetSDKPlatformCallBackUrl,
            // so that method returns an empty string for them.
            strSDKName = "一起玩吧(google play版本)";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_p1767_mc)
        {
            strSDKName = "一起玩吧(第三方包本)";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_android)
        {
            strSDKName = "MIRALIO_Android";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
        {
            strSDKName = "MIRALIO_iOS";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Google)
        {
            // The four Korean platforms have analytics names but no branch in
            // GetSDKPlatformCallBackUrl. The same holds for the MIRALIO, Southeast Asian and
            // Japanese platforms and for most of the MSDK platforms.
            strSDKName = "Korean_Google";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Naver)
        {
            strSDKName = "Korean_Naver";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_Tstore)
        {
            strSDKName = "Korean_Tstore";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Korean_ios)
        {
            strSDKName = "Korean_ios";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_byz)
        {
            // The MSDK platforms from here down to ESP_MSDK_banyws each get a fixed label, except
            // ESP_MSDK_dfzr, which looks at the channel.
            strSDKName = "半月传(应用宝)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dzcf)
        {
            strSDKName = "斗战成佛";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dsfm)
        {
            strSDKName = "大圣伏魔";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dzfml)
        {
            strSDKName = "大圣之怒";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_ldyxtt)
        {
            strSDKName = "横扫天宫";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dzcs)
        {
            strSDKName = "斗战超神";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_qtzb)
        {
            strSDKName = "齐天争霸";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dxt)
        {
            strSDKName = "斗西天";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_bayws)
        {
            strSDKName = "霸业无双(应用宝)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_byzhan)
        {
            strSDKName = "半月斩(应用宝)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_dfzr)
        {
            // Channels 2200 to 2202 split this platform into three hyphenated labels. Any other
            // channel, 10048 included, gives 刀锋之刃(应用宝). None of these matches ESP_IPAY's numbered
            // 刀锋之刃1 to 刀锋之刃50 forms.
            int nYYBChannel = TortadorVersion.Instance.GetLantaVexChannel();
            switch(nYYBChannel)
            {
                case 2200:
                    strSDKName = "刀锋之刃-信息流";
                    break;
                case 2201:
                    strSDKName = "刀锋之刃-微信";
                    break;
                case 2202:
                    strSDKName = "刀锋之刃-应用宝直投";
                    break;
                case 10048:
                    strSDKName = "刀锋之刃(应用宝)";
                    break;
                default:
                    strSDKName = "刀锋之刃(应用宝)";
                    break;

            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_banyws)
        {
            strSDKName = "半月无双(应用宝)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP)
        {
            strSDKName = "东南亚(Google)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
        {
            strSDKName = "东南亚(Android第三方)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS)
        {
            strSDKName = "东南亚(ios官方)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP)
        {
            strSDKName = "东南亚(ios第三方)";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YSDK_DFWS_OL)
        {
            strSDKName = "刀锋无双OL";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            strSDKName = "小鸡手柄";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_JP_iOS)
        {
            strSDKName = "日本iOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_JP_Android)
        {
            strSDKName = "日本Android";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_llSDK)
        {
            strSDKName = "榴莲科技";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Arab_IOS)
        {
            strSDKName = "dynastybladesarab-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Arab_Google)
        {
            strSDKName = "dynastybladesarab-AD";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_ME_IOS)
        {
            strSDKName = "DynastyBladesVelsavia-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_ME_Google)
        {
            strSDKName = "DynastyBladesVelsavia-AD";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_Google)
        {
            // The overseas platforms spell their name and callback key differently.
            // ESP_OverSea_Google is OverSeaGoogle here, but its callback key is OverSea_Android or
            // OverSea_Android-Flexion, so neither string can be derived from the other.
            strSDKName = "OverSeaGoogle";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS)
        {
            strSDKName = "OverSeaIOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei)
        {
            // ESP_OverSea_HuaWei is named HW-DynastyBlades here but uses the callback key
            // huawei_us. ESP_OverSea_SamSung uses DynastyBlades-SamSung for both.
            strSDKName = "HW-DynastyBlades";        
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
        {
            strSDKName = "DynastyBlades-SamSung";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TuErQi_IOS)
        {
            strSDKName = "IMPARATORLUK-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TuErQi_Google)
        {
            strSDKName = "IMPARATORLUK-AD";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_litian)
        {
            strSDKName = "深圳力天";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_za57k)
        {
            strSDKName = "57K";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_UMC_SDK)
        {
            strSDKName = "中国移动";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Russia_IOS)
        {
            // The Russian names use a hyphen, as in RUSSIA-IOS, while their callback keys use an
            // underscore, as in RUSSIA_IOS. Code that compares one against the other must not
            // assume they are equal.
            strSDKName = "RUSSIA-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Russia_Android)
        {
            strSDKName = "RUSSIA-ANDROID";
        }
        else if (TortadorVersion.Instance.UseMileraSDK(sdkPlatform))
        {
            // This tests the running Unity player, not the SDK enum. The same Milera platform
            // therefore yields one name on an iPhone build and another on any other player, such
            // as Android or the editor.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                // On iOS only ESP_Quick_MileRa gets its own name. Every other Milera platform
                // shares "融合SDK_IOS".
                if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Quick_MileRa)
                {
                    strSDKName = "酷趣iOS";
                }
                else
                {
                    strSDKName = "融合SDK_IOS";
                }
            }
            else
            {
                // On non-iOS players the Milera channel id is appended after an underscore, e.g.
                // "融合SDK_Android_" followed by m_mileraCchid. The callback key built at line 1128
                // appends the same id with no underscore. The two strings therefore do not share
                // one format.
                strSDKName = "融合SDK_Android_" + MileRaSDKSys.m_mileraCchid;
            }
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YiJie_iOS)
        {
            // ESP_YiJie_iOS and ESP_MiLi_iOS are tested after UseMileraSDK, so they reach these
            // branches only when UseMileraSDK returns false for them.
            strSDKName = "易接-iOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MiLi_iOS)
        {
            strSDKName = "米粒-iOS";
        }

        // When nothing matched, this returns the empty string, with no exception and no fallback
        // label for the caller.
        return strSDKName;
    }
    //获取SDK的CallBackUrl
    public static string GetSDKPlatformCallBackUrl()
    {
        // The key starts empty and stays empty for any platform with no branch below. As in
        // GetSDKPlatformName, the UseMileraSDK test comes last, so it only sees platforms that no
        // explicit check matched.
        string strCallBackUrl = "";
        // The platform is read once at the start. Every branch below compares against this
        // snapshot, except the Milera branch, which also consults the running player type.
        ENUM_SDK_PLATFORM sdkPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        // ESP_YingyongBao has a single key, yyb, for every channel, although its analytics name
        // varies by channel.
        if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_YingyongBao)
        {
            strCallBackUrl = "yyb";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MSDK_DFWS)
        {
            // ESP_MSDK_DFWS gets yybWS for every channel, while its analytics name depends on the
            // channel.
            strCallBackUrl = "yybWS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_LantaVex)
        {
            // ESP_LantaVex has one key whichever client platform is reported, even though the
            // client platform splits its analytics name into two labels.
            strCallBackUrl = "lantavex";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_LJ)
        {
            // Every LJ channel label shares the key lengjing, including a label that matched none
            // of the name tests and got an empty analytics name.
            strCallBackUrl = "lengjing";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_UC)
        {
            strCallBackUrl = "uc";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OPPO)
        {
            strCallBackUrl = "oppo";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_BD)
        {
            strCallBackUrl = "baidu";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_IPAY)
        {
            // Every ESP_IPAY channel, the 刀锋之刃 range included, shares iapppay, and the key carries
            // no channel number.
            strCallBackUrl = "iapppay";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_MI)
        {
            // Channel 2209 gets its own analytics name but still shares xiaomi here.
            strCallBackUrl = "xiaomi";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_vivo)
        {
            strCallBackUrl = "vivo";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_lenovo)
        {
            // Keys do not follow the enum names: ESP_lenovo maps to lianxiang, ESP_sogou to
            // sougou, ESP_coolpad to kupai and ESP_m4399 to p4399. Each new platform's key must
            // therefore be written out.
            strCallBackUrl = "lianxiang";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_papaPay)
        {
            strCallBackUrl = "papa_special";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_huawei)
        {
            strCallBackUrl = "huawei";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_sogou)
        {
            strCallBackUrl = "sougou";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_qihoo360)
        {
            strCallBackUrl = "qihoo";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_jinli)
        {
            strCallBackUrl = "jinli";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_mzw)
        {
            strCallBackUrl = "muzhiwan";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_yyh)
        {
            strCallBackUrl = "yingyonghui";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_pps)
        {
            strCallBackUrl = "pps";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_htc)
        {
            strCallBackUrl = "htc";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_kugou)
        {
            strCallBackUrl = "kugou";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_coolpad)
        {
            strCallBackUrl = "kupai";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_m4399)
        {
            strCallBackUrl = "p4399";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_youku)
        {
            strCallBackUrl = "youku";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_wdj)
        {
            strCallBackUrl = "wandoujia";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_anzhi)
        {
            strCallBackUrl = "anzhi";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_meizu)
        {
            strCallBackUrl = "meizu";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_LantaVexHD)
        {
            strCallBackUrl = "lantavexhd";

        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TuErQi_IOS)
        {
            // The Turkish, Arabic and Velsavia keys below are exactly the strings used as
            // analytics names for the same platforms.
            strCallBackUrl = "IMPARATORLUK-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_TuErQi_Google)
        {
            strCallBackUrl = "IMPARATORLUK-AD";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Arab_IOS)
        {
            strCallBackUrl = "dynastybladesarab-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Arab_Google)
        {
            strCallBackUrl = "dynastybladesarab-AD";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_ME_Google)
        {
            strCallBackUrl = "DynastyBladesVelsavia-AD";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_ME_IOS)
        {
            strCallBackUrl = "DynastyBladesVelsavia-IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_IOSRongYao)
        {
            // rongyaowushuang is not the same string as this platform's analytics name 苹果荣耀无双.
            strCallBackUrl = "rongyaowushuang";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_IOS)
        {
            strCallBackUrl = "OverSea_IOS";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_Google)
        {
            // This is the only callback branch that reads GetLantaVexChannel. Only 15003 selects
            // the Flexion key, and every other value, 0 included, gives OverSea_Android.
            int nChannel = TortadorVersion.Instance.GetLantaVexChannel();
            if (nChannel == 15003)
            {
                strCallBackUrl = "OverSea_Android-Flexion";
            }
            else
            {
                strCallBackUrl = "OverSea_Android";
            }
         
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_HuaWei)
        {
            // The key huawei_us is separate from huawei, which the domestic ESP_huawei platform
            // uses.
            strCallBackUrl = "huawei_us";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
        {
            strCallBackUrl = "DynastyBlades-SamSung";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_litian)
        {
            // litian and za57k are lowercase identifiers, unlike the analytics labels 深圳力天 and 57K
            // for the same platforms.
            strCallBackUrl = "litian";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_za57k)
        {
            strCallBackUrl = "za57k";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Russia_Android)
        {
            strCallBackUrl = "RUSSIA_ANDROID";
        }
        else if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Russia_IOS)
        {
            strCallBackUrl = "RUSSIA_IOS";
        }
        else if (TortadorVersion.Instance.UseMileraSDK(sdkPlatform))
        {
            // As in the name lookup, the running player type rather than the enum picks the iOS or
            // the Android form of the key.
            if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
            {
                // On iOS only ESP_Quick_MileRa gets its own callback key. Every other Milera
                // platform shares "Milera_IOS".
                if (sdkPlatform == ENUM_SDK_PLATFORM.ESP_Quick_MileRa)
                {
                    strCallBackUrl = "Milera_Quick_MileRa";
                }
                else
                {
                    strCallBackUrl = "Milera_IOS";
                }
            }
            else
            {
                // The channel id is joined directly, with no separator, to "Milera_Android". This
                // differs from the analytics name at line 892, which inserts an underscore.
                strCallBackUrl = "Milera_Android" + MileRaSDKSys.m_mileraCchid;
            }
        }

        // Returns an empty string for any platform with no branch above. Several platforms get an
        // analytics name in GetSDKPlatformName but have no callback key here, for example
        // ESP_TORTADOR_BY_YYB, ESP_TORTADOR_BY_IPAY, ESP_TORTADOR_WS_IPAY and ESP_kaopu. For those
        // this method yields "".
        return strCallBackUrl;
    }

}
