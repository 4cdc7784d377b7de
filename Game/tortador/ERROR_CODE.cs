/*
 * Declares a protobuf enum with one member, ERR_SUCCEED, sent as 0.
 */
namespace tortador
{
    [global::ProtoBuf.ProtoContract(Name=@"ERROR_CODE")]
    public enum ERROR_CODE
    {
        [global::ProtoBuf.ProtoEnum(Name=@"ERR_SUCCEED", Value=0)]
        ERR_SUCCEED = 0
    }
}
