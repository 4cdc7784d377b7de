namespace tortador
{
    // 与包头 errno 比较的成功码
    public static class ERROR
    {
        public const CS_ERRNO SUCCESS = CS_ERRNO.COMMON_SUCCESS;
    }
}
