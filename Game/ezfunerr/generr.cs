/*
 * Gives the name APP_ERR_OK to the success value of tortador.CS_ERRNO.
 */
namespace ezfunerr
{
    // 通用错误码，与包头 errno 比较
    public static class generr
    {
        public const tortador.CS_ERRNO APP_ERR_OK = tortador.CS_ERRNO.COMMON_SUCCESS;
    }
}
