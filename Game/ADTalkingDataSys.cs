using UnityEngine;

/// <summary>
/// 类的描述：
/// 移动平台的脚本统计打点系统
/// </summary>
public class ADTalkingDataSys : ISystem
{
    public static ADTalkingDataSys Instance = null;

    /// <summary>
    /// APK和IOS 的APPID 
    /// </summary>
    private const string APK_APP_ID = "YOUR_APK_APP_ID";
    private const string IOS_APP_ID = "YOUR_IOS_APP_ID";
    private const string RY_IOS_APP_ID = "YOUR_RY_IOS_APP_ID";
    private const string AND_TORTADOR_APP_ID = "YOUR_AND_TORTADOR_APP_ID";
    private const string IOS_TORTADOR_APP_ID = "YOUR_IOS_TORTADOR_APP_ID";
    

    /// <summary>
    /// 已经初始化的标志位
    /// </summary>
    bool m_hasInit = false;

    /// <summary>
    /// 主进程初始化完成以后  开始接收 网络的数据
    /// </summary>
    public override void Init()
    {
        if (m_hasInit)
        {
            return;
        }
        m_hasInit = true;
        base.Init();
        //直接绑定注册的事件
        Instance = this;
        EventSys.Instance.AddHander(EEventType.DataEyeLogin, (EEventType eventId, object p1, object p2) =>
        {
            LoginIn();
        });
        EventSys.Instance.AddHander(EEventType.CreateCharacterSuc, (EEventType eventId, object p1, object p2) =>
        {
            HandleCreateRoleSuc();
        });
        InitSys();
    }

    /// <summary>
    /// 系统初始化操作
    /// </summary>
    private void InitSys()
    {
        if (CheckLegal())
        {
            if (TortadorVersion.Instance.CheckISEZFUNChanel())
            {
                ADTalkingDataPlugin.Init(AND_TORTADOR_APP_ID, GameRoot.Instance.GetChannelName());
            }
            else
            {
                ADTalkingDataPlugin.Init(APK_APP_ID, GameRoot.Instance.GetChannelName());
            }
        }
    }

    /// <summary>
    /// 登录成功的时候调用 
    /// </summary>
    private void LoginIn()
    {
        if (CheckLegal())
        {
            ulong token = GameRoot.GetGameSystem<CNetSys>().UID;
            ADTalkingDataPlugin.onResgister(token.ToString());
            ADTalkingDataPlugin.Login(GameRoot.GetGameSystem<CNetSys>().UID.ToString());
        }
    }

    /// <summary>
    /// 创建角色成功的统计信息
    /// </summary>
    private void HandleCreateRoleSuc()
    {
        if (CheckLegal())
        {
            ADTalkingDataPlugin.CreateRole(CAccMgr.Instance.RID.ToString());
        }
    }

    /// <summary>
    /// 临时储存的订单唯一表示
    /// </summary>
    public string m_strTalkDataOrderId;

    /// <summary>
    /// 钻石物品的统计价格
    /// </summary>
    public int m_nDiamonPrice = 0;

    /// <summary>
    /// 由游戏内支付接口，发起购买前会设定好所有支付数据信息，然后进入充值页面，用户购买完成后，通告游戏支付失败或者成功或者取消。
    /// 游戏内用户支付的接口
    /// </summary>
    public void HandlePay()
    {
        if (CheckLegal())
        {
            string accountId = GameRoot.GetGameSystem<CNetSys>().UID.ToString();
            string orderId = m_strTalkDataOrderId;
            int billing = m_nDiamonPrice;
            string currencyType = "CNY";
            string channeId = ""; 
            ADTalkingDataPlugin.Pay(accountId, orderId, billing, currencyType, channeId);
        }
    }

    /// <summary>
    /// 进行平台的合法检查
    /// </summary>
    /// <returns></returns>
    public bool CheckLegal()
    {
        //测试的平台不允许
        #if UNITY_EDITOR
        return false;
        #endif

        #if DEVELOPMENT_BUILD
        //测试环境的目录
        return false;
        #endif

        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return false;
        }

        if(TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVex ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IPAY ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_LantaVexHD||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_kaopu ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_IOSRongYao||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TORTADOR_WS_IPAY ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_TORTADOR_BY_IPAY
            )
        {
            return true;
        }

        return false;
    }
}
