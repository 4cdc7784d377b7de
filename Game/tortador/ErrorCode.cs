/*
 * Exposes two alias constants that both resolve to the same CS_ERRNO success value.
 */
namespace tortador
{
    // 与包头 errno 比较的成功码
    public static class ErrorCode
    {
        public const CS_ERRNO eErrorCode_Success = CS_ERRNO.COMMON_SUCCESS;
        public const CS_ERRNO ERR_SUCCEED = CS_ERRNO.COMMON_SUCCESS;
    }
}
