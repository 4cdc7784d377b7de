namespace tortador
{
    /// <summary>
    /// 本地登录记录: one account as remembered on this device.
    /// </summary>
    public class CDLoginData
    {
        public string name = "";
        public string password = "";
        public bool m_isGuestLogin;
        public string m_sdkUid = "";
        public int zid;
        public int m_zPage;
    }
}
