/*
 * Defines a protobuf enum whose only member, SCERROR_OK, has value 0.
 */
namespace tortador
{
    [global::ProtoBuf.ProtoContract(Name=@"SC_ERROR")]
    public enum SC_ERROR
    {
        [global::ProtoBuf.ProtoEnum(Name=@"SCERROR_OK", Value=0)]
        SCERROR_OK = 0
    }
}
