/*
 * Defines a protobuf enum whose only member, SUCCESS, is sent as wire value 0.
 */
namespace tortador
{
    [global::ProtoBuf.ProtoContract(Name=@"ERRNO")]
    public enum ERRNO
    {
        [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=0)]
        SUCCESS = 0
    }
}
