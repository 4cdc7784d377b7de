/// <summary>
/// 帮会副本开城的返回状态 (SCGuildPworldOpencityRsp.status), 0 为成功
/// </summary>
public enum GuildFuBenOpenCityErrorType
{
    GFOCET_SUCCESS = 0,
    GFOCET_TIMEEXPIRE = 1,
}
